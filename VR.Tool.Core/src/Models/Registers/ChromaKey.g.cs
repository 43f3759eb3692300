using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    internal class ChromaKey : IChromaKey
    {
        public ChromaKey(IRegisterFactory registerFactory, IMesh mesh, IBlending blending, ICinemaMode cinemaMode, IColor color)
        {
            OverlayMode = registerFactory.CreateInteger("/Mr/overlayMode");
            ChromaKeyType = registerFactory.CreateInteger("/Mr/chromaKey/type");
            Mesh = mesh;
            Blending = blending;
            CinemaMode = cinemaMode;
            Color = color;
        }

        public IIntegerRegister OverlayMode { get; }
        public IIntegerRegister ChromaKeyType { get; }
        public IMesh Mesh { get; }
        public IBlending Blending { get; }
        public ICinemaMode CinemaMode { get; }
        public IColor Color { get; }
    }
}
