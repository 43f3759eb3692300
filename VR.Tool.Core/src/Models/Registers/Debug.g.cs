namespace VR.Tool.Core.Models.Registers
{
    public class Debug : IDebug
    {
        public Debug(IRegisterFactory registerFactory)
        {
            InitGfxHotfix = registerFactory.CreateBool("/Debug/initGfxHotfix");
        }

        public BoolRegister InitGfxHotfix { get; }
    }
}
