using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers
{
    public sealed class MixedRealityWhiteBalance : IMixedRealityWhiteBalance
    {
        public MixedRealityWhiteBalance(IRegisterFactory registerFactory)
        {
            Profile = registerFactory.CreateEnum<MixedRealityProfileType>("/Mr/exposure/whiteBalance/wbProfile");
            CustomTemperature = registerFactory.CreateInteger("/Mr/exposure/whiteBalance/wbCustomTemperature");
        }

        public EnumRegister<MixedRealityProfileType> Profile { get; }
        public IIntegerRegister CustomTemperature { get; }
    }
}
