/*
 * Presents one device parameter as a derived value of another type. Reading applies the get
 * function to the source value. Writing passes the new value and the current source value to the
 * set function and stores the result back in the source parameter. Source change events are
 * forwarded as PropertyChanged for Value and as ValueChanged.
 */
using Selvelix.Common.Bindable;
using VR.Tool.Core.Interfaces;

namespace VR.Tool.Core.Models.Device
{
    public class LinkedDeviceParameter<TValue, TSource> : BindableBase, IDeviceParameter<TValue>
    {
        private readonly Func<TValue, TSource, TSource> _setValueFunction;
        private readonly Func<TSource, TValue> _getValueFunction;
        private readonly IDeviceParameter<TSource> _deviceParameter;

        public event EventHandler? ValueChanged;

        public TValue? Value {
            get
            {
                // Returns default without calling the get function while the source has no value.
                if (_deviceParameter.Value is null)
                {
                    return default;
                }

                return _getValueFunction.Invoke(_deviceParameter.Value);
            }
            set
            {
                // A write is dropped while the source has no value yet, because the set function
                // needs a current source value to merge into.
                if (value is null || _deviceParameter.Value is null)
                {
                    return;
                }

                _deviceParameter.Value = _setValueFunction.Invoke(value, _deviceParameter.Value);
            }
        }

        public LinkedDeviceParameter(
            IDeviceParameter<TSource> deviceParameter,
            Func<TValue, TSource, TSource> setValueFunction,
            Func<TSource, TValue> getValueFunction)
        {
            _deviceParameter = deviceParameter;
            _setValueFunction = setValueFunction;
            _getValueFunction = getValueFunction;

            _deviceParameter.ValueChanged += DeviceParameter_ValueChanged;
        }

        public void UpdateValue()
        {
            _deviceParameter.UpdateValue();
        }

        private void DeviceParameter_ValueChanged(object? sender, EventArgs e)
        {
            OnPropertyChanged(nameof(Value));
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
