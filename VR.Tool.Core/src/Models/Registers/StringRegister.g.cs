using FluentValidation;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers
{
    public class StringRegister : RegisterBase<string>, IStringRegister
    {
        public StringRegister(string key, IRegisterCommunicationService registerCommunicationService)
            : base(key, registerCommunicationService)
        {
        }

        public StringRegister(
            string key,
            IRegisterCommunicationService registerCommunicationService,
            IValidator<string> validator)
            : base(key, registerCommunicationService, validator)
        {
        }
    }
}
