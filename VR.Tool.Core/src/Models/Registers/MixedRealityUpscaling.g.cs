using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers
{
    public sealed class MixedRealityUpscaling : IMixedRealityUpscaling
    {
        public MixedRealityUpscaling(IRegisterFactory registerFactory)
        {
            Algorithm = registerFactory.CreateEnum<MixedRealityUpscalingAlgorithmType>("/Mr/exposure/upscaling/algorithm");
            Sharpness = registerFactory.CreateDouble("/Mr/exposure/upscaling/sharpness", 2);
        }

        public EnumRegister<MixedRealityUpscalingAlgorithmType> Algorithm { get; }
        public IDoubleRegister Sharpness { get; }
    }
}
