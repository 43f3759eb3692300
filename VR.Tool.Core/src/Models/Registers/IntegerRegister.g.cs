using Selvelix.Common;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers
{
    public sealed class IntegerRegister
        : NumericRegister<int>, IIntegerRegister
    {
        public IntegerRegister(
            string key,
            IRegisterCommunicationService registerCommunicationService)
            : base(key, registerCommunicationService)
        {
        }

        public double? Resolution { get; } = 1;
    }
}
