using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    public class Mr : IMr
    {
        public Mr(
            IExposure exposure,
            IChromaKey chromaKey,
            IAdjustment adjustment,
            IBlending blending,
            IRegisterFactory registerFactory)
        {
            CameraProfileId = registerFactory.CreateInteger("/Mr/cameraProfileId");
            Exposure = exposure;
            ChromaKey = chromaKey;
            Autostart = registerFactory.CreateBool("/Mr/autostart");
            Adjustment = adjustment;
            Blending = blending;
        }

        public IIntegerRegister CameraProfileId { get; }
        public IExposure Exposure { get; }
        public IChromaKey ChromaKey { get; }
        public BoolRegister Autostart { get; }
        public IAdjustment Adjustment { get; }
        public IBlending Blending { get; }
    }
}
