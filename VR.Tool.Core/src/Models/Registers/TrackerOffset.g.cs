using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    public class TrackerOffset : ITrackerOffset
    {
        public TrackerOffset(IRegisterFactory registerFactory)
        {
            const string prefix = "/Tracking/Polhemus/TrackerOffset/";
            X = registerFactory.CreateDouble(prefix + "x", 3);
            Y = registerFactory.CreateDouble(prefix + "y", 3);
            Z = registerFactory.CreateDouble(prefix + "z", 3);
            RotationDegreeX = registerFactory.CreateDouble(prefix + "r_deg_x", 1);
            RotationDegreeY = registerFactory.CreateDouble(prefix + "r_deg_y", 1);
            RotationDegreeZ = registerFactory.CreateDouble(prefix + "r_deg_z", 1);
        }

        public IDoubleRegister X { get; }
        public IDoubleRegister Y { get; }
        public IDoubleRegister Z { get; }
        public IDoubleRegister RotationDegreeX { get; }
        public IDoubleRegister RotationDegreeY { get; }
        public IDoubleRegister RotationDegreeZ { get; }
    }
}
