using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    public sealed class FovRendering : IFovRendering
    {
        public FovRendering(IRegisterFactory registerFactory)
        {
            RenderQuality = registerFactory.CreateDouble("/Rendering/FovRendering/renderQuality", 2);
            VerticalSize = registerFactory.CreateDouble("/Rendering/FovRendering/verticalSize", 2);
            HorizontalSize = registerFactory.CreateDouble("/Rendering/FovRendering/horizontalSize", 2);
        }

        public IDoubleRegister RenderQuality { get; }
        public IDoubleRegister VerticalSize { get; }
        public IDoubleRegister HorizontalSize { get; }
    }
}
