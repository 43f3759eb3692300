/*
 * Caches a value and a list of supported values for one device setting, read and written through a
 * named protocol command. Reads run in the background whenever the device opens or closes or
 * UpdateValue is called: one response feeds both the list and the value, and each update raises
 * PropertyChanged and a matching event. Setting Value sends a request in the background and then
 * reads the setting back, so the cache holds what the device reports rather than what was asked
 * for. Derived types supply the three mappings between values, requests and responses.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Selvelix.Common.Bindable;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

namespace VR.Tool.Core.Models.Device
{
    public abstract class DeviceParameterWithSupportedValuesBase<TValue, TRequest, TResponse> : BindableBase, IDeviceParameterWithSupportedValues<TValue> 
        where TValue : IEquatable<TValue>
        where TRequest : BaseRequest
        where TResponse : BaseResponse
    {
        public event EventHandler? ValueChanged;
        public event EventHandler? SupportedValuesChanged;

        private readonly IProtocolCommandService _protocolCommandService;
        private readonly IDeviceService _deviceService;
        private readonly ILogger<DeviceParameterWithSupportedValuesBase<TValue, TRequest, TResponse>> _logger;
        private readonly string _protocolRequestType;
        private readonly bool _restartsDevice;

        private TValue[]? _supportedValues;
        /// <summary>
        /// TValue has no class or struct constraint, so for a value type the ? adds nothing: a
        /// cleared value is 0 or false, and the setter's null guard never triggers.
        /// </summary>
        private TValue? _value;
        
        /// <summary>
        /// The value and list hooks only ever get a non-null response, and the request hook a
        /// non-null value.
        /// </summary>
        protected abstract TValue GetValueFromResponse(TResponse response);
        protected abstract TRequest GetRequestFromValue(TValue value);
        protected abstract TValue[] GetSupportedValuesFromResponse(TResponse response);

        protected DeviceParameterWithSupportedValuesBase(
            IProtocolCommandService protocolCommandService,
            IDeviceService deviceService,
            ILogger<DeviceParameterWithSupportedValuesBase<TValue, TRequest, TResponse>> logger,
            string protocolRequestType,
            bool restartsDevice
        )
        {
            _restartsDevice = restartsDevice;
            _protocolCommandService = protocolCommandService;
            _deviceService = deviceService;
            _logger = logger;
            _protocolRequestType = protocolRequestType;

            // update value after settings opened/closed
            _deviceService.OpenedStateChanged += DeviceService_OpenedStateChanged;
        }

        public TValue[]? SupportedValues => _supportedValues;

        public TValue? Value
        {
            get => _value;
            set
            {
                if (!_deviceService.IsOpened)
                {
                    // don't allow to change value if device disconnected - whatever happens with UI
                    return;
                }

                if (value is null)
                {
                    // only allow to change the value if it's a valid value
                    return;
                }

                if (value.Equals(_value))
                {
                    // we already have the same value, do not change anything
                    return;
                }

                // This only ever turns IsRestartExpected on; this class never clears it. The cache
                // is not updated here but only when SetValue reads back, so until then the getter
                // returns the old value and setting the same new value again sends a second
                // request.
                _deviceService.IsRestartExpected |= _restartsDevice;
                
                // execute in parallel - DO NOT use Task.Factory.StartNew(() => ) variant!!! It is crappy one!
                Task.Run(() => SetValue(value));
            }
        }

        /// <summary>
        /// Clears the cached state first; while disconnected the value and supported values stay
        /// cleared, and that reset is announced.
        /// </summary>
        public void UpdateValue()
        {
            _supportedValues = null;
            _value = default(TValue);

            // Fields are reset without notification here; notifications come later from the
            // background read, on a pool thread.
            if (_deviceService.IsOpened)
            {
                // execute in parallel - DO NOT use Task.Factory.StartNew(() => ) variant!!! It is crappy one!
                Task.Run(InitSupportedValuesAndValue);
            }
            else
            {
                UpdateSupportedValues(null);
                UpdateValueInternal(null);
            }
        }

        private void DeviceService_OpenedStateChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        private void SetValue(TValue value)
        {
            var request = GetRequestFromValue(value);

            // A failed send is only logged; the read-back still runs, so the cache follows
            // whatever the device then reports.
            try
            {
                _protocolCommandService.SendProtocolCommand(_protocolRequestType, request);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Cannot send protocol command {_protocolRequestType}");
            }

            UpdateValueInternal(GetValueResponse());
        }

        /// <summary>
        /// Runs only on refresh, never after a set, so the list stays as last read while the value
        /// changes.
        /// </summary>
        private void UpdateSupportedValues(TResponse? response)
        {
            TValue[]? supportedValues = null;

            if (response != null)
            {
                supportedValues = GetSupportedValuesFromResponse(response);
            }

            _supportedValues = supportedValues;
            OnPropertyChanged(nameof(SupportedValues));
            SupportedValuesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateValueInternal(TResponse? response)
        {
            TValue? value = default(TValue);

            if (response != null)
            {
                value = GetValueFromResponse(response);
            }

            _value = value;
            OnPropertyChanged(nameof(Value));
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sends the command without a request body to read the setting; any exception is logged
        /// and becomes null, which callers treat as cleared, setting the value to default and the
        /// list to null.
        /// </summary>
        private TResponse? GetValueResponse()
        {
            try
            {
                return _protocolCommandService.SendProtocolCommand<TResponse>(_protocolRequestType);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Cannot read protocol command {_protocolRequestType}");
                return default(TResponse);
            }
        }

        /// <summary>
        /// The list is updated first, so SupportedValuesChanged fires before ValueChanged and
        /// handlers checking the value against the list see the new list.
        /// </summary>
        private void InitSupportedValuesAndValue()
        {
            var valueResponse = GetValueResponse();
            UpdateSupportedValues(valueResponse);
            UpdateValueInternal(valueResponse);
        }
    }
}
