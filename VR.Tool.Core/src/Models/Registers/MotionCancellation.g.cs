namespace VR.Tool.Core.Models.Registers
{
    public sealed class MotionCancellation : IMotionCancellation
    {
        public MotionCancellation(IRegisterFactory registerFactory)
        {
            Enabled = registerFactory.CreateBool("/Tracking/Lighthouse/MotionCancellation/enabled");
            MocaTrackerSerial = registerFactory.CreateString("/Tracking/Lighthouse/MotionCancellation/mocaTrackerSerial");
        }

        public IBoolRegister Enabled { get; }
        public IStringRegister MocaTrackerSerial { get; }
    }
}
