/*
 * Algorithm is read-only, while Quality and Sharpness have setters, so callers may replace those
 * two register objects outright.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers
{
    public interface IUpscaling
    {
        EnumRegister<RenderingUpscalingAlgorithmType> Algorithm { get; }
        EnumRegister<RenderingUpscalingQualityType> Quality { get; set; }
        IDoubleRegister Sharpness { get; set; }
    }
}
