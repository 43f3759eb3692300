/*
 * Couples an enum register that selects the algorithm with a double sharpness register.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IMixedRealityUpscaling
{
    EnumRegister<MixedRealityUpscalingAlgorithmType> Algorithm { get; }
    IDoubleRegister Sharpness { get; }
}
