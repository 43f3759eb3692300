using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    internal class CinemaMode : ICinemaMode
    {
        public CinemaMode(IRegisterFactory registerFactory)
        {
            HeadsetAttached = registerFactory.CreateBool("/Mr/cinemaMode/attached");
            StereoscopicVideoEnabled = registerFactory.CreateBool("/Mr/cinemaMode/stereoscopic");
            HorizontalRotation = registerFactory.CreateDouble("/Mr/cinemaMode/horizontalRotation", 1);
            VerticalRotation = registerFactory.CreateDouble("/Mr/cinemaMode/verticalRotation", 1);
            Distance = registerFactory.CreateDouble("/Mr/cinemaMode/distance", 0);
        }

        public BoolRegister HeadsetAttached { get; }
        public BoolRegister StereoscopicVideoEnabled { get; }
        public IDoubleRegister HorizontalRotation { get; }
        public IDoubleRegister VerticalRotation { get; }
        public IDoubleRegister Distance { get; }
    }
}
