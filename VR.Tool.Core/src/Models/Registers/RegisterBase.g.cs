using System;
using FluentValidation;
using Selvelix.Common.Bindable;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers
{
    public abstract class RegisterBase<T> : BindableBase, IRegister<T>
    {
        private readonly IRegisterCommunicationService _registerCommunicationService;
        private readonly string _key;
        private readonly IValidator<T> _validator;
        private T _value;
        private T _defaultValue;

        protected RegisterBase(string key, IRegisterCommunicationService registerCommunicationService)
        {
            _key = key;
            _registerCommunicationService = registerCommunicationService;

            _registerCommunicationService.RegisterValueChanged += RegisterCommunicationService_RegisterValueChanged;

            _value = _registerCommunicationService.GetValue<T>(_key);

            _defaultValue = _registerCommunicationService.GetDefaultValue<T>(_key);
        }

        protected RegisterBase(
            string key,
            IRegisterCommunicationService registerCommunicationService,
            IValidator<T> validator)
            : this(key, registerCommunicationService)
        {
            _validator = validator;
        }

        public event EventHandler ValueChanged;

        public virtual T Value
        {
            get => _value;
            set
            {
                _validator?.ValidateAndThrow(value);

                SetProperty(ref _value, value, onChanged: OnValueChanged);
            }
        }
        public T DefaultValue => _defaultValue;
        public void ResetToDefault()
        {
            Value = DefaultValue;
        }

        private void OnValueChanged()
        {
            _registerCommunicationService.SetValue(_key, Value);
        }

        private void RegisterCommunicationService_RegisterValueChanged(
            object sender,
            RegisterValueChangedEventArgs e)
        {
            if (e.Key != _key)
            {
                return;
            }

            _value = _registerCommunicationService.GetValue<T>(_key);

            OnPropertyChanged(nameof(Value));
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
