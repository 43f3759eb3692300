/*
 * Simulates a headset device connection on top of an ISimulatedHeadsetDevice, so that
 * device-facing code can run without hardware. Text protocol commands come into
 * SendProtocolCommand, which takes the command name from the first word and maps it to reads or
 * writes on the simulated headset, then returns a JSON reply. Headset events (IMU, IPD, debug
 * messages, close) are forwarded to callbacks registered through the Subscribe methods; each kind
 * has its own handler list and its own id counter. The constructor starts a background loop that
 * runs queued async jobs one at a time. TerminateAsync cancels that loop and waits for it to end.
 */
using Selvelix.Common;
using Selvelix.Common.Providers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using VR.Tool.Common;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using SelmeVik.DevCom;
using AsyncIpdResultResponse = VR.Tool.Device.Models.DeviceCommunicationModels.Responses.AsyncIpdResultResponse;

namespace VR.Tool.Device.Mocking
{
    internal class DummyHmdDevice : IDummyHmdDevice
    {
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly DeviceDesc _deviceDesc;
        private readonly ISimulatedHeadsetDevice _headsetDevice;
        /// <summary>
        /// Shared success reply with an empty body, returned for every write and every action-only
        /// command; the same Tuple instance is handed to all callers.
        /// </summary>
        private readonly Tuple<ProtocolCmdResult, string> _okReply = new(ProtocolCmdResult.ELLETOR_PROT_CMD_OK, string.Empty);

        /// <summary>
        /// Each registration is kept as an (Id, callback) pair so that Unsubscribe can find it by
        /// the id handed out at subscribe time.
        /// </summary>
        private readonly List<(ulong Id, DeviceClosedCb Cb)> _deviceClosedHandlers = new();
        private readonly List<(ulong Id, ImuSubCallback Cb)> _imuHandlers = new();
        private readonly List<(ulong Id, IpdSubCallback Cb)> _ipdHandlers = new();
        private readonly List<(UInt64 Id, ProtocolSubCb Cb)> _protocolMessagesHandlers = new();
        private List<bool> _peripheralsState = new List<bool>();

        /// <summary>
        /// Per-kind id counters, pre-incremented on subscribe, so the first id of each kind is 1
        /// and 0 is never issued; ids of different kinds can be equal.
        /// </summary>
        private ulong _deviceClosedHandlersIdCounter;
        private ulong _imuHandlersIdCounter;
        private ulong _ipdHandlersIdCounter;
        private ulong _protocolMessagesIdCounter;
        /// <summary>
        /// Task of the job loop started in the constructor; TerminateAsync awaits it.
        /// </summary>
        private Task? _asyncJobsTask;

        /// <summary>
        /// Cancelling this token ends the job loop: a pending OutputAvailableAsync or ReceiveAsync
        /// call throws OperationCanceledException.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Queue of async jobs; InvokeAsyncJobsHandlerAsync takes them in order and awaits each one
        /// before taking the next.
        /// </summary>
        private readonly BufferBlock<Func<Task>> _asyncJobs = new BufferBlock<Func<Task>>();

        /// <summary>
        /// Starts with an empty delegate, so HeadsetDevice_Closed can raise it without a null check
        /// even when nobody has subscribed.
        /// </summary>
        public event EventHandler<HmdDeviceClosedEventArgs> Closed = delegate { };

        public DummyHmdDevice(
            IDateTimeProvider dateTimeProvider,
            DeviceDesc deviceDesc,
            ISimulatedHeadsetDevice headsetDevice)
        {
            _dateTimeProvider = dateTimeProvider;
            _deviceDesc = deviceDesc;
            _headsetDevice = headsetDevice;

            // These four subscriptions drive every callback this class delivers;
            // HeadsetDevice_Closed later detaches the IMU, IPD and Closed handlers.
            _headsetDevice.ImuChanged += HeadsetDevice_ImuChanged;
            _headsetDevice.IpdChanged += HeadsetDevice_IpdChanged;
            _headsetDevice.DebugMessageReceived += HeadsetDevice_DebugMessageReceived;
            _headsetDevice.Closed += HeadsetDevice_Closed;

            // The loop starts at construction and keeps running until the token is cancelled or
            // the buffer block completes.
            _asyncJobsTask = Task.Run(InvokeAsyncJobsHandlerAsync, _cancellationTokenSource.Token);
        }

        public DeviceDesc GetDeviceDesc()
        {
            return _deviceDesc;
        }

        public HmdHwId GetHwId()
        {
            // Always reports the same hardware id, whatever device description was passed in.
            return HmdHwId.ELLETOR_HMD_HW_VISION;
        }

        public HmdIdent GetIdent()
        {
            // Ident data is only reachable through the "ident" protocol command.
            throw new NotImplementedException();
        }

        public HmdIpd GetIpd()
        {
            // IPD values are only readable through the "ipd" protocol command or an IPD
            // subscription.
            throw new NotImplementedException();
        }

        public List<byte> GetSdkData(ulong length)
        {
            throw new NotImplementedException();
        }

        public void ResetImu()
        {
            throw new NotImplementedException();
        }

        public Tuple<ProtocolCmdResult, string> SendProtocolCommand(string cmd, int timeoutMs)
        {
            // Throws ArgumentException for a command with no space or newline, so a bare "verinfo"
            // fails here, while "verinfo\n" gives "verinfo".
            var type = GetCommandType(cmd);

            switch (type)
            {
                // Most cases follow one rule: a command with a JSON payload is a write that
                // returns the empty OK reply, and one without a payload is a read that returns the
                // serialized response.
                case "screensaver":
                    return ProcessCommand<ScreensaverRequest, ScreensaverResponse>(
                        cmd,
                        processRequest: request => _headsetDevice.SetScrensaver(request),
                        getResponse: () => _headsetDevice.GetScreensaver());

                case "usb":
                    return ProcessCommand<UsbRequest, UsbResponse>(
                        cmd,
                        processRequest: request =>
                        {
                            // Only fields present in the request are applied, so a request that
                            // sets just the peripherals leaves the audio flag unchanged.
                            if (request.AudioDisabled.HasValue)
                            {
                                _headsetDevice.AudioDisabled = request.AudioDisabled.Value;
                            }

                            if (request.PeripheralsEnabled is not null)
                            {
                                _headsetDevice.SetPeripheralsState(request.PeripheralsEnabled);
                            }
                        },
                        getResponse: () => new()
                        {
                            AudioDisabled = _headsetDevice.AudioDisabled,
                            Peripherals = _headsetDevice.GetPeripheralResponse()
                        });

                case "lcd_brightness":
                    return ProcessCommand<LcdBrightnessRequest, LcdBrightnessResponse>(
                        cmd,
                        processRequest: request => _headsetDevice.ProcessLcdBrightnessRequest(request),
                        getResponse: () => _headsetDevice.GetLcdBrightnessResponse());

                // A write assigns the requested resolution directly; a read returns the current
                // value together with the list of resolutions and both defaults.
                case "lcd_resolution":
                    return ProcessCommand<LcdResolutionRequestString, LcdResolutionResponse>(
                        cmd,
                        processRequest: request => _headsetDevice.Resolution = request.Resolution,
                        getResponse: () => new LcdResolutionResponse
                        {
                            Resolution = _headsetDevice.Resolution,
                            ResolutionList = _headsetDevice.Resolutions,
                            Default = _headsetDevice.ResolutionDefault,
                            DefaultTiled = _headsetDevice.ResolutionDefaultTiled
                        });

                // Any payload is ignored; the reply is always the serialized version info.
                case "verinfo":
                    return ProcessCommand(
                        cmd,
                        getResponse: () => _headsetDevice.VersionInfo);

                case "imu":
                    return ProcessCommand<ImuRequest, ImuResponse>(
                        cmd,
                        processRequest: request => _headsetDevice.ProcessImuRequest(request),
                        getResponse: () => _headsetDevice.GetImuResponse());

                // Runs the reset and replies OK with an empty body; any payload is not parsed.
                case "reset":
                    return ProcessCommand(
                        cmd,
                        action: () => _headsetDevice.Reset());

                case "restore_nvm":
                    return ProcessCommand(
                        cmd,
                        action: () => _headsetDevice.FactoryReset());

                case "fwrestore":
                    return ProcessCommand<FwRestoreRequest, FwRestoreResponse>(
                        cmd,
                        processRequest: request =>
                        {
                            // A request without Force is still answered with the OK reply, but
                            // nothing is restored.
                            if (request.Force)
                            {
                                _headsetDevice.RestoreFirmware();
                            }
                        },
                        getResponse: () => new() { Permitted = _headsetDevice.FirmwareRestoreAllowed });

                case "fwupgrade":
                    return ProcessCommand<FwUpgradeRequest, FwUpgradeResponse>(
                        cmd,
                        processRequest: request =>
                        {
                            // Each chunk goes straight to the headset along with its sequence
                            // values; a read then returns the last sequence number it recorded.
                            _headsetDevice.ProcessFirmwareChunk(request.Seqnr, request.SeqLen, request.Payload);
                        },
                        getResponse: () => new() { Seqnr = _headsetDevice.LastFwSeqNum });

                case "ident":
                    return ProcessCommand<IdentRequest, IdentResponse>(
                        cmd,
                        processRequest: request =>
                        {
                            // Serial number and product id are independent and optional, and each
                            // is written only when present.
                            if (request.Sn.HasValue)
                            {
                                _headsetDevice.SetSerialNumber(request.Sn.Value);
                            }

                            if (request.ProductId is not null)
                            {
                                _headsetDevice.SetProductId(request.ProductId);
                            }
                        },
                        getResponse: () => _headsetDevice.GetIdentResponse());

                case "fwlock":
                    return ProcessCommand<FwlockRequest, FwlockResponse>(
                        cmd,
                        processRequest: request => _headsetDevice.FirmwareLockLevel = request.Level,
                        getResponse: () => new()
                        {
                            Level = _headsetDevice.FirmwareLockLevel,
                            Available = _headsetDevice.FirmwareLockAvailableLevels
                        });

                // Always returns the same fixed token, whatever the payload.
                case "auth":
                    return ProcessCommand(
                        cmd,
                        getResponse: () => new AuthResponse { Token = "00000000" });

                case "ipd":
                    // Parsed here rather than through ProcessCommand because the Async flag picks
                    // between two different reply paths.
                    var ipdRequest = GetRequest<IpdRequest>(cmd);
                    // A missing payload or an Async value of false or null falls through to the
                    // synchronous read below.
                    if (ipdRequest?.Async == true)
                    {
                        var ipdAsync = _headsetDevice.StartProcessingIpdSetting(new HmdIpd()
                        {
                            left = (uint)ipdRequest.LeftPanel,
                            right = (uint)ipdRequest.RightPanel
                        });

                        // ContinueWith runs once the IPD task completes, whatever its outcome, and
                        // then pushes "[ipd_result]" with fixed all-true results to protocol
                        // subscribers.
                        _ = ipdAsync.ContinueWith(_ => CreateDelayedReplay("ipd_result", () => new AsyncIpdResultResponse() { Left = true, Right = true, LeftDetails = new IpdResultDetails(), RightDetails = new IpdResultDetails() }));

                        // The immediate reply is OK with the original command string serialized as
                        // a JSON string, for example "ipd {...}" becomes the quoted and escaped
                        // text.
                        return CreateReply(cmd);
                    }

                    // This path never changes IPD; any non-async payload is ignored and the
                    // current left, right and focus values are returned with the limits.
                    return ProcessCommand(
                        cmd,
                        getResponse: () => new IpdResponse()
                        {
                            Adjustable = true,
                            LeftPanel = new IpdPanel()
                            {
                                Ipd = _headsetDevice.IpdData.LeftIpd
                            },
                            RightPanel = new IpdPanel()
                            {
                                Ipd = _headsetDevice.IpdData.RightIpd
                            },
                            Focus = new IpdPanel()
                            {
                                Ipd = _headsetDevice.IpdData.Focus
                            },
                            Max = _headsetDevice.IpdMaxValue,
                            Min = _headsetDevice.IpdMinValue
                        });

                case "ir_brightness":
                    return ProcessCommand<IrBrightnessRequest, IrBrightnessResponse>(
                        cmd,
                        processRequest: request => _headsetDevice.HandleIrBrightnessRequest(request),
                        getResponse: () => _headsetDevice.GetIrBrightnessResponse());

                // No simulated effect; replies OK with an empty body.
                case "dp_scan":
                    return ProcessCommand(
                        cmd);

                case "led_logo":
                    return ProcessCommand<LedLogoRequest, LedLogoResponse>(
                        cmd,
                        processRequest: request => _headsetDevice.HandleLedLogoRequest(request),
                        getResponse: () => _headsetDevice.GetLedLogoResponse());

                case "stats":
                    return ProcessCommand(
                        cmd,
                        getResponse: () => _headsetDevice.GetStatsResponse());

                case "dump_nvm":
                    return ProcessCommand(
                        cmd,
                        getResponse: () => _headsetDevice.GetDumpNvmResponse());

                case "cpu_stats":
                    return ProcessCommand(
                        cmd,
                        getResponse: () => _headsetDevice.GetCpuStatsResponse());

                case "bringup":
                    return ProcessCommand(
                        cmd);

                case "edid":
                    return ProcessCommand(
                        cmd,
                        getResponse: () => _headsetDevice.GetEdidResponse());

                case "anx":
                    return ProcessCommand<AnxRequest, AnxResponse>(
                        cmd,
                        processRequest: request => _headsetDevice.HandleAnxRequest(request),
                        getResponse: () => _headsetDevice.GetAnxResponse());

                case "led_brightness":
                    return ProcessCommand(
                        cmd,
                        getResponse: () => _headsetDevice.GetLedBrightnessResponse());

                case "led_pattern":
                    return ProcessCommand(
                        cmd,
                        getResponse: () => _headsetDevice.LedPatternResponse);

                case "sensor_test":
                    return ProcessCommand(
                        cmd,
                        getResponse: () => _headsetDevice.GetSensorTestResponse());

                case "temp":
                    return ProcessCommand(
                        cmd,
                        getResponse: () => _headsetDevice.GetTemperatureResponse(GetRequest<TempRequest>(cmd)));

                case "debug":
                    return ProcessCommand<DebugRequest, DebugResponse>(
                        cmd,
                        processRequest: request => _headsetDevice.ProcessDebugRequest(request),
                        getResponse: () => _headsetDevice.GetDebugResponse());

                default:
                    // Unknown command names throw instead of returning an error result code.
                    throw new NotImplementedException($"Command {type} - is not implemented in mock device.");
            }
        }

        public HmdSetIpdResult SetIpd(HmdIpd ipd)
        {
            throw new NotImplementedException();
        }

        public void SetIpdAsync(HmdIpd ipd)
        {
            // The returned task is discarded, so unlike the async "ipd" command no "[ipd_result]"
            // message is sent on this path.
            _headsetDevice.StartProcessingIpdSetting(ipd);
        }

        public void SetIrLedBrightness(byte left, byte right)
        {
            throw new NotImplementedException();
        }

        public void SetSdkData(byte[] data)
        {
            throw new NotImplementedException();
        }

        public ulong SubMemMapImu(ImuMemCallback imuCbFn)
        {
            throw new NotImplementedException();
        }

        public ulong SubMemMapIpd(IpdMemCallback ipCbFn)
        {
            throw new NotImplementedException();
        }

        public ulong SubMemMapRawImu(RawImuMemCallback imuCbFn)
        {
            throw new NotImplementedException();
        }

        public ulong SubscribeDeviceClosed(DeviceClosedCb devClosedCbFn)
        {
            // Pre-increment gives ids starting at 1; the same pattern is used by the other three
            // Subscribe methods.
            var handlerId = ++_deviceClosedHandlersIdCounter;
            _deviceClosedHandlers.Add((handlerId, devClosedCbFn));

            return handlerId;
        }

        public ulong SubscribeImu(ImuSubCallback imuCbFn)
        {
            var handlerId = ++_imuHandlersIdCounter;
            _imuHandlers.Add((handlerId, imuCbFn));

            return handlerId;
        }

        public ulong SubscribeIpd(IpdSubCallback ipdCbFn)
        {
            var handlerId = ++_ipdHandlersIdCounter;
            _ipdHandlers.Add((handlerId, ipdCbFn));

            return handlerId;
        }

        public ulong SubscribeProtocol(ProtocolSubCb subFn)
        {
            var handlerId = ++_protocolMessagesIdCounter;
            _protocolMessagesHandlers.Add((handlerId, subFn));

            return handlerId;
        }

        public ulong SubscribeRawImu(RawImuSubCallback imuCbFn)
        {
            throw new NotImplementedException();
        }

        public void UnsubMemMapImu(ulong imuSubId)
        {
            throw new NotImplementedException();
        }

        public void UnsubMemMapIpd(ulong ipdSubId)
        {
            throw new NotImplementedException();
        }

        public void UnsubMemMapRawImu(ulong imuSubId)
        {
            throw new NotImplementedException();
        }

        public void UnsubscribeDeviceClosed(ulong devSubId)
        {
            // Single throws InvalidOperationException when the id is unknown or was already
            // removed; each id appears at most once because the counter only grows.
            var handler = _deviceClosedHandlers.Single(c => c.Id == devSubId);
            _deviceClosedHandlers.Remove(handler);
        }

        public void UnsubscribeImu(ulong imuSubId)
        {
            var handler = _imuHandlers.Single(c => c.Id == imuSubId);
            _imuHandlers.Remove(handler);
        }

        public void UnsubscribeIpd(ulong ipdSubId)
        {
            var handler = _ipdHandlers.Single(c => c.Id == ipdSubId);
            _ipdHandlers.Remove(handler);
        }

        public void UnsubscribeProtocol(ulong subId)
        {
            var handler = _protocolMessagesHandlers.Single(c => c.Id == subId);
            _protocolMessagesHandlers.Remove(handler);
        }

        public void UnsubscribeRawImu(ulong imuSubId)
        {
            throw new NotImplementedException();
        }

        public async Task TerminateAsync()
        {
            // Cancel first so that the loop blocked in OutputAvailableAsync wakes up and throws;
            // awaiting the task without cancelling would wait until the queue completes.
            _cancellationTokenSource.Cancel();

            try
            {
                // Cancellation surfaces here as OperationCanceledException, or as
                // TaskCanceledException (derived from it) if the loop never started; both are
                // swallowed, while any other exception from a job is rethrown.
                await Guard.IsNotNullInContext(_asyncJobsTask, nameof(_asyncJobsTask));
            }
            catch (OperationCanceledException)
            {
                //When the _cancellationTokenSource is canceled, operation cancelled exception is thrown.
            }
        }

        public List<HmdInfoItem> GetHmdInfo(HmdInfoItem.State filter)
        {
            throw new NotImplementedException();
        }

        public void SetHmdInfo(List<HmdInfoItem> items)
        {
            throw new NotImplementedException();
        }

        private string GetCommandType(string cmd)
        {
            // The name ends at the first space or newline, whichever comes first: "usb {\"x\":1}"
            // gives "usb".
            var indexOfSpace = cmd.IndexOfAny(new[] { '\n', ' ' });
            if (indexOfSpace != -1)
            {
                return cmd.Substring(0, indexOfSpace);
            }
            else
            {
                // A command consisting only of its name, with nothing after it, is rejected here.
                throw new ArgumentException("Cannot find command type, because there is no space or new line char");
            }
        }

        private T? GetRequest<T>(string cmd) where T : BaseRequest
        {
            // Only a space marks the payload, so "usb\n{...}" has no request and is treated as a
            // read.
            var indexOfJson = cmd.IndexOf(' ');
            if (indexOfJson == -1)
            {
                return default;
            }

            var startIndex = indexOfJson + 1;
            // A trailing space or whitespace-only text after the name also counts as no request;
            // when the space is the last character the range is empty rather than out of bounds.
            if (string.IsNullOrWhiteSpace(cmd[startIndex..]))
            {
                return default;
            }

            // Uses default serializer options; malformed JSON throws JsonException, and the
            // literal payload "null" returns null, which callers treat as a read.
            return JsonSerializer.Deserialize<T>(cmd[startIndex..]);
        }

        private Tuple<ProtocolCmdResult, string> CreateReply<T>(T response)
        {
            // Every reply built here carries the OK code; failures show up as exceptions, not as
            // result codes.
            return new(ProtocolCmdResult.ELLETOR_PROT_CMD_OK, JsonSerializer.Serialize(response));
        }

        /// <param name="delayedCommand">
        /// DelayedCommand is the string of a command that is reported later.
        /// It is sent to protocol subscribers enclosed with square brackets, followed by the serialized response.
        /// </param>
        void CreateDelayedReplay<TResponse>(string delayedCommand, Func<TResponse> getResponse)
        {
            // The response is built when the delayed reply is sent, not when the command arrived,
            // so it reflects the headset state at that moment.
            var delayedMessageData = JsonSerializer.Serialize(getResponse());
            // For example ("ipd_result", response) produces "[ipd_result]{...json...}" for every
            // protocol subscriber.
            ProtocolMessageReceived($"[{delayedCommand}]{delayedMessageData}");
        }

        private Tuple<ProtocolCmdResult, string> ProcessCommand<TRequest, TResponse>(
            string cmd,
            Action<TRequest> processRequest,
            Func<TResponse> getResponse)
            where TRequest : BaseRequest
            where TResponse : BaseResponse
        {
            // A non-null request means write: run the handler and return the empty OK reply
            // without reading anything back.
            var request = GetRequest<TRequest>(cmd);
            if (request is not null)
            {
                processRequest(request);
                return _okReply;
            }
            else
            {
                // No request means read: the response is built and serialized only on this path.
                return CreateReply(getResponse());
            }
        }

        private Tuple<ProtocolCmdResult, string> ProcessCommand<TResponse>(
            string cmd,
            Func<TResponse> getResponse)
            where TResponse : BaseResponse
        {
            // Used for read-only commands: any payload after the name is not parsed, and the
            // response is always serialized.
            return CreateReply(getResponse());
        }

        private Tuple<ProtocolCmdResult, string> ProcessDelayedCommand<TResponse>(
            string cmd,
            string delayedCommand,
            Func<TResponse> getResponse)
            where TResponse : BaseResponse
        {
            // Fire-and-forget: the caller gets its reply at once, and the delayed message follows
            // about 3000 ms later through the protocol subscribers.
            _ = Task.Run(async () =>
            {
                await Task.Delay(3000);
                CreateDelayedReplay(delayedCommand, getResponse);
            });

            // The immediate reply is the command string itself, serialized as a JSON string.
            return CreateReply(cmd);
        }

        private Tuple<ProtocolCmdResult, string> ProcessCommand(
            string cmd,
            Action? action = null)
        {
            // With no action the command has no effect, and the reply is the same empty OK body.
            if (action is not null)
            {
                action();
            }
            return _okReply;
        }

        private async Task InvokeAsyncJobsHandlerAsync()
        {
            // Loops as long as the block can still produce items; it returns false once the block
            // completes and throws once the token is cancelled.
            while (await _asyncJobs.OutputAvailableAsync(_cancellationTokenSource.Token))
            {
                var asyncJobTask = await _asyncJobs.ReceiveAsync(_cancellationTokenSource.Token);
                // Jobs are awaited one at a time, so they never overlap and run in the order they
                // were posted; a throwing job ends the loop and faults _asyncJobsTask.
                await asyncJobTask();
            }
        }

        private void HeadsetDevice_Closed(object? sender, EventArgs e)
        {
            // Detaches the IMU and IPD handlers so that no data is forwarded after the close;
            // DebugMessageReceived stays attached.
            _headsetDevice.ImuChanged -= HeadsetDevice_ImuChanged;
            _headsetDevice.Closed -= HeadsetDevice_Closed;
            _headsetDevice.IpdChanged -= HeadsetDevice_IpdChanged;

            // Every closed callback receives the same data object, stamped with the provider's
            // current time in ticks.
            var data = new DeviceClosedData { timeStamp = _dateTimeProvider.Now.Ticks };
            foreach (var closedHandler in _deviceClosedHandlers)
            {
                // Registered callbacks are notified before the Closed event; a callback that
                // subscribes or unsubscribes here would change the list during the foreach and
                // make it throw.
                closedHandler.Cb(data);
            }

            // Carries the serial number from the device description given to the constructor.
            Closed(this, new HmdDeviceClosedEventArgs(this, _deviceDesc.sn));
        }

        private void HeadsetDevice_ImuChanged(object? sender, ImuChangedEventArgs e)
        {
            // Passes the same IMU data to every subscriber in registration order.
            foreach (var imuHandler in _imuHandlers)
            {
                imuHandler.Cb(e.ImuData);
            }
        }

        private void HeadsetDevice_IpdChanged(object? sender, IpdChangedEventArgs e)
        {
            foreach (var ipdHandler in _ipdHandlers)
            {
                ipdHandler.Cb(e.HmdIpd);
            }
        }

        private void HeadsetDevice_DebugMessageReceived(object? sender, DebugMessageReceivedEventArgs e)
        {
            // Headset debug messages reach the same protocol subscribers as delayed replies,
            // wrapped as ProtocolSubData without any prefix.
            foreach (var protocolMessageHandler in _protocolMessagesHandlers)
            {
                protocolMessageHandler.Cb(new ProtocolSubData { message = e.Data.Message });
            }
        }

        private void ProtocolMessageReceived(string message)
        {
            // Used by CreateDelayedReplay; every protocol subscriber gets its own ProtocolSubData
            // instance with the same message.
            foreach (var protocolMessageHandler in _protocolMessagesHandlers)
            {
                protocolMessageHandler.Cb(new ProtocolSubData { message = message });
            }
        }
    }
}
