/*
 * Declares how protocol commands are sent, each named by a request-type string with an optional
 * BaseRequest body and a timeout defaulting to 1000. Each form comes in a blocking and a
 * Task-returning version, either typed to a BaseResponse subtype or returning nothing.
 */
using System.Threading;
using System.Threading.Tasks;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

namespace VR.Tool.Device.Interfaces;

public interface IProtocolCommandService
{
    TResponse SendProtocolCommand<TResponse>(string requestType, BaseRequest request = null, int timeout = 1000)
        where TResponse : BaseResponse;

    Task<TResponse> SendProtocolCommandAsync<TResponse>(string requestType, BaseRequest request = null,
        int timeout = 1000) where TResponse : BaseResponse;

    void SendProtocolCommand(string requestType, BaseRequest request = null, int timeout = 1000);

    Task SendProtocolCommandAsync(string requestType, BaseRequest request = null, int timeout = 1000);
    /// <summary>
    /// Unlike the send methods, this has no default timeout, takes a CancellationToken, and puts no
    /// BaseResponse constraint on TResponse.
    /// </summary>
    Task<TResponse> GetDelayedResponseAsync<TResponse>(string responseType, int timeout, CancellationToken cancellationToken);
}
