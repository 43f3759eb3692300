using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    public sealed class MeshColor : IMeshColor
    {
        public MeshColor(IRegisterFactory registerFactory)
        {
            R = registerFactory.CreateDouble("/Mr/chromaKey/mesh/fill/color/r");
            G = registerFactory.CreateDouble("/Mr/chromaKey/mesh/fill/color/g");
            B = registerFactory.CreateDouble("/Mr/chromaKey/mesh/fill/color/b");
        }

        public IDoubleRegister R { get; }
        public IDoubleRegister G { get; }
        public IDoubleRegister B { get; }
    }
}
