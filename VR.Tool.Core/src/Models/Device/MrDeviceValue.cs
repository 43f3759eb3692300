/*
 * Holds a mixed-reality device reading that is refreshed on direct UpdateValue calls and whenever
 * the device service's opened state or available MR cameras change. Value stays default until the
 * first refresh.
 */
using Selvelix.Common.Bindable;
using Microsoft.Extensions.Logging;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Interfaces;

namespace VR.Tool.Core.Models.Device
{
    public class MrDeviceValue<TValue> : BindableBase, IDeviceValue<TValue>
    {
        private readonly IDeviceService _deviceService;
        private readonly ILogger<DeviceValue<TValue>> _logger;
        private readonly Func<TValue> _getValueFunc;
        private TValue? _value;


        /// <summary>
        /// Starts with an empty delegate, so Invoke needs no null check.
        /// </summary>
        public event EventHandler ValueChanged = delegate { };

        public MrDeviceValue(
            IDeviceService deviceService,
            ILogger<DeviceValue<TValue>> logger,
            Func<TValue> getValueFunc)
        {
            _deviceService = deviceService;
            _logger = logger;
            _getValueFunc = getValueFunc;

            _deviceService.OpenedStateChanged += DeviceService_OpenedStateChanged;
            _deviceService.AvailableMrCamerasChanged += DeviceService_AvailableMrCamerasChanged;
        }

        public TValue? Value => _value;

        public void UpdateValue()
        {
            // Reset first, so a closed device, a disconnected MR module or a failing getter leaves
            // Value at default instead of a stale reading.
            _value = default;
            if (_deviceService.IsOpened && _deviceService.IsMrConnected())
            {
                try
                {
                    _value = _getValueFunc();
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so a failing getter does not
                    // escape the event handlers.
                    _logger.LogError(ex, $"Cannot get value.");
                }
            }

            // Notifications are raised on every update, even when the value has not changed.
            OnPropertyChanged(nameof(Value));
            ValueChanged.Invoke(this, EventArgs.Empty);
        }

        private void DeviceService_OpenedStateChanged(object? sender, EventArgs args)
        {
            UpdateValue();
        }


        private void DeviceService_AvailableMrCamerasChanged(object? sender, EventArgs e)
        {
            UpdateValue();
        }
    }
}
