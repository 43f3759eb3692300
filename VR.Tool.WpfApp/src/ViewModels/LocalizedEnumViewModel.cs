/*
 * Wraps an enum register as a bindable list of localized choices plus a selected choice, kept in
 * step both ways: setting Value writes the register's Value, and the register's ValueChanged event
 * re-reads the register and raises change for Value. Values is built once, in the register's
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using VR.Tool.Core.Models.Registers;
using Selvelix.WPF.Utils.ViewModels;

namespace VR.Tool.WpfApp.ViewModels
{
    public class LocalizedEnumViewModel<TEnum> : ViewModelBase
        where TEnum : struct, System.Enum
    {
        private readonly IEnumRegister<TEnum> _register;
        private LocalizedEnum<TEnum> _value;

        public LocalizedEnumViewModel(IEnumRegister<TEnum> register, Dictionary<TEnum, string> dictionary)
        {
            _register = register;
            // Every value the register lists needs a dictionary entry, or the indexer throws
            // during construction.
            Values = _register.Values.Select(val => new LocalizedEnum<TEnum>(val, dictionary[val])).ToArray();

            _register.ValueChanged += RegisterValueChanged;
            // This has to run after Values is assigned, because the lookup searches Values.
            _value = GetCurrentRegisterValue();
        }

        public LocalizedEnum<TEnum> Value
        {
            get => _value;
            set
            {
                _register.Value = value.Key;
                SetProperty(ref _value, value);
            }
        }

        public LocalizedEnum<TEnum>[] Values { get; }

        private void RegisterValueChanged(object sender, System.EventArgs e)
        {
            SetProperty(ref _value, GetCurrentRegisterValue(), nameof(Value));
        }

        private LocalizedEnum<TEnum> GetCurrentRegisterValue()
        {
            var value = _register.Value;
            // Single throws if the register holds a value missing from Values, or one that appears
            // in it twice.
            return Values.Single(val => EqualityComparer<TEnum>.Default.Equals(val.Key, value));
        }
    }
}
