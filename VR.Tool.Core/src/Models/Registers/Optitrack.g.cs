using VR.Tool.Core.Validators;

namespace VR.Tool.Core.Models.Registers
{
    public class Optitrack : IOptitrack
    {
        public Optitrack(IRegisterFactory registerFactory)
        {
            Id = registerFactory.CreateInteger("/Tracking/OptiTrack/id");
            Address = registerFactory.CreateString("/Tracking/OptiTrack/address", new IpV4Validator());
            Merge = registerFactory.CreateBool("/Tracking/OptiTrack/merge");
            Cast = registerFactory.CreateBool("/Tracking/OptiTrack/cast");
        }

        public IIntegerRegister Id { get; }
        public IStringRegister Address { get; }
        public BoolRegister Merge { get; }
        public BoolRegister Cast { get; }
    }
}
