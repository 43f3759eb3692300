namespace VR.Tool.Core.Models.Registers
{
    internal class Polhemus : IPolhemus
    {
        public Polhemus(IRegisterFactory registerFactory, ITrackerOffset trackerOffset)
        {
            TrackerOffset = trackerOffset;
            Merge = registerFactory.CreateBool("/Tracking/Polhemus/merge");
        }

        public ITrackerOffset TrackerOffset { get; }
        public BoolRegister Merge { get; }
    }
}
