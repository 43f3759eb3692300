using Selvelix.Common;
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers
{
    internal class Rendering : IRendering
    {
        public Rendering(
            IRegisterFactory registerFactory,
            IFovRendering fovRendering,
            IVirtualDesktop virtualDesktop,
            IUpscaling upscaling)
        {
            Contrast = registerFactory.CreateDouble("/Rendering/contrast", 2);
            Gamma = registerFactory.CreateDouble("/Rendering/gamma", 1);
            BrightnessCorrection = registerFactory.CreateDouble("/Rendering/brightness", 2);
            ColorCorrection = registerFactory.CreateBool("/Rendering/colorCorrection");
            RenderQuality = registerFactory.CreateDouble("/Rendering/renderQuality", 2);
            FovRendering = fovRendering;
            VirtualDesktop = virtualDesktop;
            Upscaling = upscaling;
            Profile = registerFactory.CreateEnum<RenderingProfileType>("/Rendering/profile");
            FieldOfViewVertical = registerFactory.CreateInteger("/Rendering/vfovDeg");
            FieldOfViewHorizontalInner = registerFactory.CreateInteger("/Rendering/hfovSmallDeg");
            FieldOfViewHorizontalPeripheral = registerFactory.CreateInteger("/Rendering/hfovBigDeg");
            EyeReliefOffset = registerFactory.CreateDouble("/Rendering/eyeReliefOffset", 3);
            LensesCloserToCenterOffset = registerFactory.CreateDouble("/Rendering/lensesCloserToCenterOffset", 3);
            LensesCloserToCenterLimit = registerFactory.CreateDouble("/Rendering/lensesCloserToCenterLimit", 3);
            CantedRendering = registerFactory.CreateBool("/Rendering/cantedRendering");
        }

        public IDoubleRegister Contrast { get; }
        public IDoubleRegister Gamma { get; }
        public IDoubleRegister BrightnessCorrection { get; }
        public BoolRegister ColorCorrection { get; }
        public IDoubleRegister RenderQuality { get; }
        public IFovRendering FovRendering { get; }
        public IUpscaling Upscaling { get; }
        public EnumRegister<RenderingProfileType> Profile { get; }
        public IIntegerRegister FieldOfViewVertical { get; }
        public IIntegerRegister FieldOfViewHorizontalInner { get; }
        public IIntegerRegister FieldOfViewHorizontalPeripheral { get; }
        public IDoubleRegister EyeReliefOffset { get; }
        public IDoubleRegister LensesCloserToCenterOffset { get; }
        public IDoubleRegister LensesCloserToCenterLimit { get; }
        public BoolRegister CantedRendering { get; }
        public IVirtualDesktop VirtualDesktop { get; }
    }
}
