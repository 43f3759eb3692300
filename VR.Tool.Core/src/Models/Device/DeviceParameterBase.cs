/*
 * A device setting that can be bound to, kept as a cached value that mirrors the device. Reads and
 * writes each run on a thread-pool task through a named protocol command; after every write the
 * value is read back, and every read ends with property-change and ValueChanged notifications.
 * Subclasses supply only the response-to-value and value-to-request conversions.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Selvelix.Common.Bindable;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

namespace VR.Tool.Core.Models.Device;

public abstract class DeviceParameterBase<TValue, TRequest, TResponse> : BindableBase, IDeviceParameter<TValue>
    where TValue : IEquatable<TValue>
    where TRequest : BaseRequest
    where TResponse : BaseResponse
{
    private readonly IProtocolCommandService _protocolCommandService;
    private readonly IDeviceService _deviceService;
    private readonly ILogger<DeviceParameterBase<TValue, TRequest, TResponse>> _logger;
    private readonly string _protocolRequestType;
    private readonly bool _restartsDevice;

    /// <summary>
    /// The cached value; it holds default until a read succeeds and is written from background
    /// tasks.
    /// </summary>
    private TValue _value;

    protected DeviceParameterBase(IProtocolCommandService protocolCommandService, IDeviceService deviceService,
        ILogger<DeviceParameterBase<TValue, TRequest, TResponse>> logger, string protocolRequestType, bool restartsDevice)
    {
        _protocolCommandService = protocolCommandService;
        _deviceService = deviceService;
        _logger = logger;
        _protocolRequestType = protocolRequestType;

        // Every open or close of the device triggers a re-read, so the value follows the
        // connection without outside calls.
        _deviceService.OpenedStateChanged += DeviceService_OpenedStateChanged;
        _restartsDevice = restartsDevice;
    }

    public event EventHandler ValueChanged;

    public TValue Value
    {
        get => _value;
        set
        {
            // Writes are ignored while the device is closed or for null, so nothing is queued for
            // a later open.
            if (!_deviceService.IsOpened || value is null)
            {
                return;
            }

            // Uses IEquatable so that setting the current value again sends no command.
            if (value.Equals(_value))
            {
                return;
            }

            // OR-assignment only sets the flag; it never clears a restart expectation already set
            // by another parameter.
            _deviceService.IsRestartExpected |= _restartsDevice;
            // The setter returns before the command is sent; Value keeps its old content until the
            // read-back in SetValue finishes.
            Task.Run(() =>
            {
                SetValue(value);
            });
        }
    }

    /// <summary>
    /// The value is reset to default before the read, so it shows default while the device is
    /// closed, while the read is in progress, and after a failed read; a close is announced at once.
    /// </summary>
    public void UpdateValue()
    {
        _value = default;
        if (_deviceService.IsOpened)
        {
            Task.Run(() =>
            {
                try
                {
                    var response = _protocolCommandService.SendProtocolCommand<TResponse>(_protocolRequestType);
                    _value = GetValueFromResponse(response);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, $"Cannot read protocol command {_protocolRequestType}");
                }

                // Notifications are raised whether the read succeeded or failed; after a failure
                // they report the default value.
                OnPropertyChanged(nameof(Value));
                ValueChanged?.Invoke(this, EventArgs.Empty);
            });
        }
        else
        {
            OnPropertyChanged(nameof(Value));
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Ignores the sender and args; UpdateValue itself checks whether the device is now open.
    /// </summary>
    private void DeviceService_OpenedStateChanged(object sender, EventArgs e)
    {
        UpdateValue();
    }

    private void SetValue(TValue value)
    {
        // The request is built outside the try, so a conversion exception is not caught here and
        // UpdateValue is skipped.
        var request = GetRequestFromValue(value);
        try
        {
            _protocolCommandService.SendProtocolCommand(_protocolRequestType, request);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"Cannot send protocol command {_protocolRequestType}");
        }
        // The value is re-read even when the send failed, so Value shows what the device actually
        // holds instead of the requested value.
        UpdateValue();
    }

    protected abstract TValue GetValueFromResponse(TResponse response);

    protected abstract TRequest GetRequestFromValue(TValue value);
}
