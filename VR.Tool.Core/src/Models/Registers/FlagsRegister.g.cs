using System;
using System.Collections.Generic;
using Selvelix.Common.Bindable;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers
{
    public class FlagsRegister<T> : RegisterBase<T>
        where T : struct, Enum
    {
        private readonly Dictionary<T, Flag<T>> _flags = new();

        public FlagsRegister(string key, IRegisterCommunicationService registerCommunicationService)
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

        public Flag<T> GetFlag(T flagEnum)
        {
            if (!_flags.TryGetValue(flagEnum, out var flag))
            {
                flag = new(flagEnum, this);
                _flags.Add(flagEnum, flag);
            }

            return flag;
        }
    }

    public class Flag<T> :
        BindableBase where T :
        struct,
        Enum
    {
        private readonly FlagsRegister<T> _register;
        private readonly T _flag;

        internal Flag(T flag, FlagsRegister<T> register)
        {
            _flag = flag;
            _register = register;
            _register.ValueChanged += Register_ValueChanged;
        }

        public virtual bool Value
        {
            get => _register.Value.HasFlag(_flag);
            set => _register.Value = SetOrUnsetFlag(value, _register.Value, _flag);
        }

        private void Register_ValueChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(Value));
        }

        private T SetOrUnsetFlag(
            bool flagState,
            T registerValue,
            T flag)
        {
            // Flags based on ulong
            var flagsValue = Convert.ToUInt64(registerValue);
            var flagValue = Convert.ToUInt64(flag);

            ulong newUlongValue;
            if (flagState)
            {
                // Set flag
                newUlongValue = flagsValue | flagValue;
            }
            else
            {
                // Unset flag
                newUlongValue = flagsValue & ~flagValue;
            }

            return (T)Convert.ChangeType(newUlongValue, Enum.GetUnderlyingType(typeof(T)));
        }
    }
}
