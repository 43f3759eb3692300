using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers
{
    public class Hands : IHands
    {
        public Hands(IRegisterFactory registerFactory)
        {
            HandTrackingMode = registerFactory.CreateEnum<HandTrackingMode>("/Hands/Mode");
        }

        public EnumRegister<HandTrackingMode> HandTrackingMode { get; }
    }
}
