/*
 * Exposure registers: auto exposure, upscaling and white balance groups, plus double shutter
 * speed, gain, gamma and contrast.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IExposure
{
    public IAutoExposure AutoExposure { get; }
    public IDoubleRegister ShutterSpeed { get; }
    public IMixedRealityUpscaling Upscaling { get; }
    public IMixedRealityWhiteBalance WhiteBalance { get; }
    public IDoubleRegister Gain { get; }
    public IDoubleRegister Gamma { get; }
    public IDoubleRegister Contrast { get; }
}
