/*
 * Chroma key registers: integer overlay mode and key type, plus mesh, blending, cinema mode and
 * colour groups.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IChromaKey
{
    public IIntegerRegister OverlayMode { get; }
    public IIntegerRegister ChromaKeyType { get; }
    public IMesh Mesh { get; }
    public IBlending Blending { get; }
    public ICinemaMode CinemaMode { get; }
    public IColor Color { get; }
}
