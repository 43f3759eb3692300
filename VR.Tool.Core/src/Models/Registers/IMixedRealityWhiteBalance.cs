/*
 * Holds an enum profile register alongside an integer CustomTemperature register.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IMixedRealityWhiteBalance
{
    EnumRegister<MixedRealityProfileType> Profile { get; }
    IIntegerRegister CustomTemperature { get; }
}
