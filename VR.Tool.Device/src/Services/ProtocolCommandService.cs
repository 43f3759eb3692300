/*
 * Runs request-and-answer exchanges with the open headset. Every send goes through the private
 * Send, which builds the request body, calls the bridge with a time-out, and maps the bridge
 * result to the answer text or an exception; typed calls then read the JSON part of that text. The
 * async versions run the same blocking call on a thread-pool thread. Answers that arrive later are
 * picked up separately by listening to the device service's DelayedProtocolMessageReceived event.
 */
using SelmeVik.DevCom;
using VR.Tool.Device.Enums;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Helpers;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

namespace VR.Tool.Device.Services;

/// <summary>
/// Sends protocol commands to the open headset and reads the JSON part of its answers.
/// </summary>
public class ProtocolCommandService : IProtocolCommandService
{
    private readonly IDeviceService _deviceService;

    public ProtocolCommandService(IDeviceService deviceService)
    {
        _deviceService = deviceService;
    }

    public TResponse SendProtocolCommand<TResponse>(string requestType, BaseRequest request = null, int timeout = 1000)
        where TResponse : BaseResponse
    {
        // The time-out goes to the bridge call in Send, and parsing happens only after an Ok
        // result.
        return ProtocolCommandsHelper.GetResponse<TResponse>(Send(requestType, request, timeout));
    }

    public Task<TResponse> SendProtocolCommandAsync<TResponse>(string requestType, BaseRequest request = null, int timeout = 1000)
        where TResponse : BaseResponse
    {
        // Task.Run keeps the blocking bridge call off the caller's thread, and any exception comes
        // out when the task is awaited.
        return Task.Run(() => SendProtocolCommand<TResponse>(requestType, request, timeout));
    }

    public void SendProtocolCommand(string requestType, BaseRequest request = null, int timeout = 1000)
    {
        Send(requestType, request, timeout);
    }

    public Task SendProtocolCommandAsync(string requestType, BaseRequest request = null, int timeout = 1000)
    {
        return Task.Run(() => Send(requestType, request, timeout));
    }

    /// <summary>
    /// Listens for a "[responseType]{json}" message from the device; only messages that arrive
    /// after this call are seen, so callers start it before sending the command that causes it.
    /// </summary>
    public async Task<TResponse> GetDelayedResponseAsync<TResponse>(string responseType, int timeout, CancellationToken cancellationToken)
    {
        // RunContinuationsAsynchronously keeps the awaiting code from running on the thread that
        // raised the device event.
        var completion = new TaskCompletionSource<TResponse>(TaskCreationOptions.RunContinuationsAsynchronously);

        void OnDelayedProtocolMessageReceived(object? sender, DelayedProtocolResponseReceivedEventArgs e)
        {
            // A message with no '{' has no JSON part to split, so it is skipped.
            if (!e.Data.Contains('{'))
            {
                return;
            }

            var (command, response) = ProtocolCommandsHelper.GetCommandAndResponse(e.Data);
            // An exact, case-sensitive match on the command name, so other delayed responses pass
            // by.
            if (command == responseType)
            {
                // Once the first match has completed the task, TrySetResult lets later matches
                // pass without an exception.
                completion.TrySetResult(JsonSerializerHelper.Deserialize<TResponse>(response));
            }
        }

        _deviceService.DelayedProtocolMessageReceived += OnDelayedProtocolMessageReceived;
        try
        {
            // Timeout.Infinite (-1) waits without limit, and cancelling the token propagates as an
            // OperationCanceledException rather than a time-out.
            return await completion.Task.WaitAsync(TimeSpan.FromMilliseconds(timeout), cancellationToken);
        }
        catch (TimeoutException)
        {
            throw new ResponseTimeoutException(responseType);
        }
        finally
        {
            // Unsubscribed on every exit: result, time-out or cancellation.
            _deviceService.DelayedProtocolMessageReceived -= OnDelayedProtocolMessageReceived;
        }
    }

    /// <summary>
    /// ProtocolCmdResult has no time-out member: Unknown, no result at all, is taken as the device
    /// not answering in time. The other results are errors the device reports.
    /// </summary>
    private string Send(string requestType, BaseRequest? request, int timeout)
    {
        var device = _deviceService.ActiveDevice ?? throw new DeviceNotConnectedException("No device is opened.");
        var command = ProtocolCommandsHelper.CreateRequestBody(requestType, request);
        Tuple<ProtocolCmdResult, string> result;
        try
        {
            result = device.SendProtocolCommand(command, timeout);
        }
        catch (HmdException ex) when (ex.Message == ServiceBridgeExceptionConstants.DevComProtocolCmdConnectionLost)
        {
            // Only the connection-lost message becomes DeviceNotConnectedException, keeping the
            // bridge exception as inner; other HmdExceptions pass through unchanged.
            throw new DeviceNotConnectedException(ex.Message, ex);
        }

        // Ok returns the raw answer text. The time-out exception carries the whole request body,
        // and the error exceptions carry the device's text with an error code.
        return result.Item1 switch
        {
            ProtocolCmdResult.Ok => result.Item2,
            ProtocolCmdResult.Unknown => throw new ResponseTimeoutException(command),
            ProtocolCmdResult.InvalidSignature => throw new ResponseErrorException(ErrorCode.InvalidSignature, result.Item2),
            ProtocolCmdResult.DifferentSn => throw new ResponseErrorException(ErrorCode.DifferentSn, result.Item2),
            ProtocolCmdResult.RtcCodeUsedUp => throw new ResponseErrorException(ErrorCode.RtcCodeUsedUp, result.Item2),
            _ => throw new ResponseErrorException(ErrorCode.BasicError, result.Item2)
        };
    }
}
