using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    public sealed class Lighthouse : ILighthouse
    {
        public Lighthouse(IRegisterFactory registerFactory, IMotionCancellation motionCancellation)
        {
            MotionCancellation = motionCancellation;
            Merge = registerFactory.CreateBool("/Tracking/Lighthouse/merge");
            OpenVrLegacyInput = registerFactory.CreateBool("/Tracking/Lighthouse/openVrLegacyInput");
        }

        public IMotionCancellation MotionCancellation { get; }
        public BoolRegister Merge { get; }
        public BoolRegister OpenVrLegacyInput { get; }
    }
}
