using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    internal class Color : IColor
    {
        public Color(IRegisterFactory registerFactory)
        {
            Hue = registerFactory.CreateDouble("/Mr/chromaKey/color/h");
            Saturation = registerFactory.CreateDouble("/Mr/chromaKey/color/s");
            Value = registerFactory.CreateDouble("/Mr/chromaKey/color/v");
            HueTolerance = registerFactory.CreateDouble("/Mr/chromaKey/hueTolerance", 2);
            SaturationTolerance = registerFactory.CreateDouble("/Mr/chromaKey/saturationTolerance", 2);
            ValueTolerance = registerFactory.CreateDouble("/Mr/chromaKey/valueTolerance", 2);
        }

        public IDoubleRegister Hue { get; }
        public IDoubleRegister Saturation { get; }
        public IDoubleRegister Value { get; }
        public IDoubleRegister HueTolerance { get; }
        public IDoubleRegister SaturationTolerance { get; }
        public IDoubleRegister ValueTolerance { get; }
    }
}
