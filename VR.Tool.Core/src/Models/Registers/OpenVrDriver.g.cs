using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers
{
    public class OpenVrDriver : IOpenVrDriver
    {
        public OpenVrDriver(IRegisterFactory registerFactory)
        {
            IpdRounding = registerFactory.CreateEnum<IpdRoundingType>("/OpenVrDriver/pdDenominator", true);
            IpdOverlay = registerFactory.CreateBool("/OpenVrDriver/displayIpdChanges");
        }

        public IEnumRegister<IpdRoundingType> IpdRounding { get; }
        public IBoolRegister IpdOverlay { get; }
    }
}
