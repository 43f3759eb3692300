using System;
using Selvelix.Common;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers
{
    public class NumericRegister<T> : RegisterBase<T>, INumericRegister<T>
        where T :
        struct,
        IComparable,
        IComparable<T>,
        IConvertible,
        IEquatable<T>,
        IFormattable
    {
        protected NumericRegister(
            string key,
            IRegisterCommunicationService registerCommunicationService)
            : base(key, registerCommunicationService)
        {
            Minimum = registerCommunicationService.GetMinimum<T>(key);

            Maximum = registerCommunicationService.GetMaximum<T>(key);
        }

        public override T Value
        {
            get => base.Value;
            set
            {
                if (value.CompareTo(Minimum) < 0)
                {
                    value = Minimum;
                }
                else if (value.CompareTo(Maximum) > 0)
                {
                    value = Maximum;
                }

                base.Value = value;
            }
        }

        public T Minimum { get; }
        public T Maximum { get; }
    }
}
