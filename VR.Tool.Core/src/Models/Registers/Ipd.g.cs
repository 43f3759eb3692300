using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers
{
    internal class Ipd : IIpd
    {
        public Ipd(IRegisterFactory registerFactory)
        {
            LeftPd = registerFactory.CreateDouble("/Eyes/Ipd/leftPd", 4);
            RightPd = registerFactory.CreateDouble("/Eyes/Ipd/rightPd", 4);
            AutoIpdAlgorithm = registerFactory.CreateEnum<AutoIpdAlgorithmType>("/Eyes/Ipd/selectedAutoIpdCamera");
        }

        public IDoubleRegister LeftPd { get; }
        public IDoubleRegister RightPd { get; }
        public EnumRegister<AutoIpdAlgorithmType> AutoIpdAlgorithm { get; }
    }
}
