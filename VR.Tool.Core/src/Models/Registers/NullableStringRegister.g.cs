using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers
{
    public class NullableStringRegister : RegisterBase<string>
    {
        public NullableStringRegister(string key, IRegisterCommunicationService registerCommunicationService)
            : base(key, registerCommunicationService)
        {
        }
    }
}
