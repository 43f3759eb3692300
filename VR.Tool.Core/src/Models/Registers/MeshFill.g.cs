using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    public sealed class MeshFill : IMeshFill
    {
        public MeshFill(IRegisterFactory registerFactory, IMeshColor color)
        {
            Enabled = registerFactory.CreateBool("/Mr/chromaKey/mesh/fill/enabled");
            Color = color;
        }

        public IMeshColor Color { get; }
        public BoolRegister Enabled { get; }
    }
}
