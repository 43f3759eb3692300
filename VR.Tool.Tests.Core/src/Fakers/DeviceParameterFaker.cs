/*
 * Fakes of device parameters that hold their value in memory; setting Value stores it, runs an
 * optional callback and raises PropertyChanged, and the subclass adds a fixed array of supported
 * values.
 */
using System.ComponentModel;
using VR.Tool.Core.Interfaces;

namespace VR.Tool.Tests.Core.Fakers
{
    internal class DeviceParameterFaker<T> : IDeviceParameter<T>
    {
        private readonly Action _afterChangeAction;

        private T _value;

        public DeviceParameterFaker(T value, Action afterChangeAction = null)
        {
            _value = value;
            _afterChangeAction = afterChangeAction;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler ValueChanged;

        public T Value
        {
            get => _value;
            set
            {
                // The setter does not compare against the old value, so assigning an equal value
                // still runs the callback and notifies; the callback runs before PropertyChanged
                // and sees the new value already stored.
                _value = value;
                _afterChangeAction?.Invoke();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }

        public void UpdateValue()
        {
        }
    }

    internal class DeviceParameterWithSupportedValuesFaker<T> : DeviceParameterFaker<T>, IDeviceParameterWithSupportedValues<T>
    {
        public DeviceParameterWithSupportedValuesFaker(T value, T[] supportedValues, Action afterChangeAction = null) : base(value, afterChangeAction)
        {
            SupportedValues = supportedValues;
        }

        public event EventHandler SupportedValuesChanged;

        public T[] SupportedValues { get; }
    }
}
