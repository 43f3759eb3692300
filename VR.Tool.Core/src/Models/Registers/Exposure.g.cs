using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    public class Exposure : IExposure
    {
        public Exposure(
            IRegisterFactory registerFactory,
            IAutoExposure autoExposure,
            IMixedRealityUpscaling upscaling,
            IMixedRealityWhiteBalance whiteBalance)
        {
            AutoExposure = autoExposure;
            ShutterSpeed = registerFactory.CreateDouble("/Mr/exposure/shutterSpeed");
            Gain = registerFactory.CreateDouble("/Mr/exposure/gain");
            Gamma = registerFactory.CreateDouble("/Mr/exposure/gamma", 2);
            Contrast = registerFactory.CreateDouble("/Mr/exposure/contrast", 1);
            Upscaling = upscaling;
            WhiteBalance = whiteBalance;
        }

        public IAutoExposure AutoExposure { get; }
        public IDoubleRegister ShutterSpeed { get; }
        public IDoubleRegister Gain { get; }
        public IDoubleRegister Gamma { get; }
        public IDoubleRegister Contrast { get; }
        public IMixedRealityUpscaling Upscaling { get; }
        public IMixedRealityWhiteBalance WhiteBalance { get; }
    }
}
