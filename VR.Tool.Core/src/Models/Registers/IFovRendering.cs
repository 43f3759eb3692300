/*
 * Double registers for foveated rendering size and render quality.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IFovRendering
{
    public IDoubleRegister HorizontalSize { get; }
    public IDoubleRegister RenderQuality { get; }
    public IDoubleRegister VerticalSize { get; }
}
