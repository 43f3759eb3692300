/*
 * Binds three delegates to the abstract hooks of the supported-values base: one reads the value
 * from a response, one reads the supported values from it, and one builds a request from a value.
 * Protocol traffic, caching and change notification stay in the base; this type only forwards each
 * hook to its delegate.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Selvelix.Common.Bindable;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

namespace VR.Tool.Core.Models.Device
{
    public class DeviceParameterWithSupportedValues<TValue, TRequest, TResponse> : DeviceParameterWithSupportedValuesBase<TValue, TRequest, TResponse> 
        where TValue : IEquatable<TValue>
        where TRequest : BaseRequest
        where TResponse : BaseResponse
    {
        private readonly Func<TResponse, TValue> _getValueFunc;
        private readonly Func<TResponse, TValue[]> _getSupportedValuesFunc;
        private readonly Func<TValue, TRequest> _createRequestFunc;

        /// <summary>
        /// The three services are resolved from the container when built through
        /// ActivatorUtilities; the request name, restart flag and delegates come from the caller
        /// and are stored as given.
        /// </summary>
        public DeviceParameterWithSupportedValues(
            IProtocolCommandService protocolCommandService, 
            IDeviceService deviceService, 
            ILogger<DeviceParameterWithSupportedValuesBase<TValue, TRequest, TResponse>> logger,
            string protocolRequestType, 
            bool restartsDevice,
            Func<TResponse, TValue> getValueFunc,
            Func<TResponse, TValue[]> getSupportedValuesFunc,
            Func<TValue, TRequest> createRequestFunc
            ) :
            base(protocolCommandService, deviceService, logger, protocolRequestType, restartsDevice)
        {
            _getValueFunc = getValueFunc;
            _getSupportedValuesFunc = getSupportedValuesFunc;
            _createRequestFunc = createRequestFunc;
        }

        protected override TValue GetValueFromResponse(TResponse response)
        {
            return _getValueFunc(response);
        }

        protected override TRequest GetRequestFromValue(TValue value)
        {
            return _createRequestFunc(value);
        }

        protected override TValue[] GetSupportedValuesFromResponse(TResponse response)
        {
            return _getSupportedValuesFunc(response);
        }
    }
}
