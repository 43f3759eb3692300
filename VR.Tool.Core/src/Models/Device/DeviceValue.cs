/*
 * Holds a read-only value fetched by a supplied delegate, refreshing it synchronously on the
 * caller's thread whenever the device opens or closes or UpdateValue is called.
 */
using System;
using Microsoft.Extensions.Logging;
using Selvelix.Common.Bindable;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Interfaces;

namespace VR.Tool.Core.Models.Device
{
    public class DeviceValue<TValue> : BindableBase, IDeviceValue<TValue> 
    {
        private readonly IDeviceService _deviceService;
        private readonly ILogger<DeviceValue<TValue>> _logger;
        private readonly Func<TValue> _getValueFunc;

        private TValue? _value;

        /// <summary>
        /// Starts with an empty handler, so it is invoked below without a null check.
        /// </summary>
        public event EventHandler? ValueChanged = delegate { };

        public DeviceValue(IDeviceService deviceService, ILogger<DeviceValue<TValue>> logger, Func<TValue> getValueFunc)
        {
            _deviceService = deviceService;
            _logger = logger;
            _getValueFunc = getValueFunc;

            _deviceService.OpenedStateChanged += DeviceService_OpenedStateChanged;
        }

        public TValue? Value => _value;

        public void UpdateValue()
        {
            // Reset first, so the value stays default when the device is closed or the delegate
            // throws; the change is announced in either case.
            _value = default(TValue);

            if (_deviceService.IsOpened)
            {
                try
                {
                    _value = _getValueFunc.Invoke();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Cannot get value.");
                }
            }

            OnPropertyChanged(nameof(Value));
            ValueChanged(this, EventArgs.Empty);
        }

        private void DeviceService_OpenedStateChanged(object sender, EventArgs args)
        {
            UpdateValue();
        }
    }
}
