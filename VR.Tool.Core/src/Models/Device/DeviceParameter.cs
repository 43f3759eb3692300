/*
 * A device parameter whose conversions are supplied as delegates: one turns a protocol response
 * into the value, the other turns a value into the request to send. The base class does all
 * reading, writing and notification, calling these two overrides when needed.
 */
using System;
using Microsoft.Extensions.Logging;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

namespace VR.Tool.Core.Models.Device;

public class DeviceParameter<TValue, TRequest, TResponse> : DeviceParameterBase<TValue, TRequest, TResponse>
    where TValue : IEquatable<TValue>
    where TRequest : BaseRequest
    where TResponse : BaseResponse
{
    private readonly Func<TResponse, TValue> _getValueFunc;
    private readonly Func<TValue, TRequest> _createRequestFunc;

    public DeviceParameter(IProtocolCommandService protocolCommandService, IDeviceService deviceService,
        ILogger<DeviceParameterBase<TValue, TRequest, TResponse>> logger, string protocolRequestType, bool restartsDevice,
        Func<TResponse, TValue> getValueFunc, Func<TValue, TRequest> createRequestFunc)
        : base(protocolCommandService, deviceService, logger, protocolRequestType, restartsDevice)
    {
        // Both delegates are required; passing null fails at construction with
        // ArgumentNullException instead of failing later on the first read or write.
        _getValueFunc = getValueFunc ?? throw new ArgumentNullException(nameof(getValueFunc));
        _createRequestFunc = createRequestFunc ?? throw new ArgumentNullException(nameof(createRequestFunc));
    }

    protected override TValue GetValueFromResponse(TResponse response)
    {
        return _getValueFunc(response);
    }

    protected override TRequest GetRequestFromValue(TValue value)
    {
        return _createRequestFunc(value);
    }
}
