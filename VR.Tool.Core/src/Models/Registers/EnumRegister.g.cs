using System;
using System.Linq;
using Selvelix.Common.Enums;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers
{
    public class EnumRegister<TEnum> : RegisterBase<TEnum>, IEnumRegister<TEnum>
        where TEnum :
        struct,
        Enum
    {
        public EnumRegister(string key, IRegisterCommunicationService registerCommunicationService, bool discrete)
            : base(key, registerCommunicationService)
        {
            Discrete = discrete;

            if (Discrete)
            {
                Minimum = EnumHelper.GetMinimum<TEnum>();
                Maximum = EnumHelper.GetMaximum<TEnum>();
                Values = EnumHelper.GetValues<TEnum>();
            }
            else
            {
                Minimum = registerCommunicationService.GetMinimum<TEnum>(key);
                Maximum = registerCommunicationService.GetMaximum<TEnum>(key);
                Values = EnumHelper.GetSupportedValuesInRange<TEnum>((int)(object)Minimum, (int)(object)Maximum);
            }

            if (!Values.Contains(Value))
            {
                ResetToDefault();
            }
        }

        public bool Discrete { get; }

        public override TEnum Value
        {
            get => base.Value;
            set
            {
                if (!Values.Contains(value))
                {
                    throw new NotSupportedException("Value is not from supported list of Values.");
                }

                base.Value = value;
            }
        }

        public TEnum Minimum { get; }
        public TEnum Maximum { get; }
        public TEnum[] Values { get; }
    }
}
