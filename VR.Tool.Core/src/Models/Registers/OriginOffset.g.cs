using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    public sealed class OriginOffset : IOriginOffset
    {
        public OriginOffset(IRegisterFactory registerFactory)
        {
            X = registerFactory.CreateDouble("/Tracking/originOffset/x", 3);
            Y = registerFactory.CreateDouble("/Tracking/originOffset/y", 3);
            Z = registerFactory.CreateDouble("/Tracking/originOffset/z", 3);
            Yaw = registerFactory.CreateDouble("/Tracking/originOffset/yaw", 1);
        }

        public IDoubleRegister X { get; }
        public IDoubleRegister Y { get; }
        public IDoubleRegister Z { get; }
        public IDoubleRegister Yaw { get; }
    }
}
