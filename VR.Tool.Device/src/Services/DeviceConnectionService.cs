/*
 * Keeps a dictionary of connected headsets keyed by serial number and turns device-service events
 * into change notifications for listeners. Initialize gets a device manager and subscribes to
 * headset and MR camera events. It then fills the dictionary from the current headset list and
 * starts two background loops. The subscription callbacks only post event data into buffer blocks,
 * and the loops drain them, adding or removing headsets and raising change events. OpenDevice and
 * the device-closed callback move each DeviceHandler from Available to Opened to Closed under a
 * shared lock. TerminateAsync cancels the shared token, awaits both loops, unsubscribes and
 * terminates the manager when it supports that.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.Common.Helpers;
using VR.Tool.Common;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Factories;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.MappingExtensions;
using VR.Tool.Device.Models;
using VR.Tool.Device.Providers;
using SelmeVik;
using SelmeVik.DevCom;

namespace VR.Tool.Device.Services;

public class DeviceConnectionService : IDeviceConnectionService
{
    /// <summary>
    /// Entries come from Initialize or arrival events and leave only on removal events, so a closed
    /// headset stays here in Closed state and drops out of GetAvailableDevices.
    /// </summary>
    private readonly ConcurrentDictionary<string, DeviceHandler> _devices = new();
    /// <summary>
    /// Unbounded queue between the manager's callback thread and the processing loop; events posted
    /// before the loop starts wait here.
    /// </summary>
    private readonly BufferBlock<SvcDeviceEventData> _serviceDeviceEventDatas = new();
    private readonly BufferBlock<SvcDeviceEventData> _mrCameraEventDatas = new();
    /// <summary>
    /// One token stops both loops and also cancels their fault-reporting continuations.
    /// </summary>
    private readonly CancellationTokenSource _cancellationTokenSource = new();
    /// <summary>
    /// Taken by OpenDevice, the initial fill and the closed callback so a handler's lookup and
    /// state change happen together.
    /// </summary>
    private readonly object _syncObject = new();

    private readonly IDeviceManagerFactory _deviceManagerFactory;
    private readonly ILogger<DeviceConnectionService> _logger;
    private readonly IHeadsetTypeProvider _headsetTypeProvider;
    private IDeviceManager? _deviceManager;
    private Task? _processEventDataTask;
    private Task? _processMrCameraEventDataTask;
    /// <summary>
    /// Kept so TerminateAsync can unsubscribe the same handlers.
    /// </summary>
    private ulong? _anyHmdEventHandlerSubscriberId;
    private ulong? _anyMrCameraEventHandlerSubscriberId;

    public DeviceConnectionService(IDeviceManagerFactory deviceManagerFactory, ILogger<DeviceConnectionService> logger, IHeadsetTypeProvider headsetTypeProvider)
    {
        _deviceManagerFactory = deviceManagerFactory;
        _logger = logger;
        _headsetTypeProvider = headsetTypeProvider;
    }

    public event EventHandler<DeviceEventArgs>? DeviceClosed;

    public event EventHandler? AvailableDevicesChanged;

    public event EventHandler? AvailableMrCamerasChanged;

    public event EventHandler<Exception>? BackgroundTaskFailed;

    /// <summary>
    /// Resolves the manager set by Initialize, checked through Guard.IsNotNullInContext.
    /// </summary>
    private IDeviceManager DeviceManager => Guard.IsNotNullInContext(_deviceManager);

    public void Initialize()
    {
        _deviceManager = _deviceManagerFactory.GetDeviceManager();
        _anyHmdEventHandlerSubscriberId = _deviceManager.SubscribeSvcDeviceEvent(SvcDeviceEvent.Any, DeviceType.HDM, AnyHmdEventHandler);
        _anyMrCameraEventHandlerSubscriberId = _deviceManager.SubscribeSvcDeviceEvent(SvcDeviceEvent.Any, DeviceType.MR, AnyMrCamEventHandler);
        // Each subscription is made before the list is read, so an event raised during the fill is
        // queued rather than lost.
        InitAvailableDevices();
        InitAvailableMrCameraDevices();
        _processEventDataTask = StartEventProcessingTask();
        _processMrCameraEventDataTask = StartMrCameraEventProcessingTask();
    }

    public async Task TerminateAsync()
    {
        Guard.IsNotNullInContext(_deviceManager);
        Guard.IsNotNullInContext(_anyHmdEventHandlerSubscriberId);
        // Cancelling first makes the loops' waits throw; the awaited tasks are continuations
        // registered with this token, so they end canceled and the filters below catch that.
        _cancellationTokenSource.Cancel();

        try
        {
            await Guard.IsNotNullInContext(_processEventDataTask);
        }
        catch (Exception e) when (e is OperationCanceledException or TaskCanceledException)
        {
            _logger.LogDebug(e, "Process event data task cancelled");
        }

        _deviceManager.UnsubscribeSvcDeviceEvent(_anyHmdEventHandlerSubscriberId.Value);

        Guard.IsNotNullInContext(_anyMrCameraEventHandlerSubscriberId);
        try
        {
            await Guard.IsNotNullInContext(_processMrCameraEventDataTask);
        }
        catch (Exception f) when (f is OperationCanceledException or TaskCanceledException)
        {
            _logger.LogDebug(f, "Process mr camera event data task cancelled");
        }

        _deviceManager.UnsubscribeSvcDeviceEvent(_anyMrCameraEventHandlerSubscriberId.Value);

        // Only managers implementing ITerminator get an explicit shutdown.
        if (_deviceManager is ITerminator terminator)
        {
            await terminator.TerminateAsync();
        }
    }

    public IEnumerable<DeviceDescription> GetAvailableDevices()
    {
        // Materialised into an array so callers get a snapshot that holds only handlers still in
        // Available state.
        return _devices.Values.Where(x => x.State == DeviceState.Available)
            .Select(d => d.DeviceDescription.ToDeviceDescription())
            .ToArray();
    }

    public IHmdDevice OpenDevice(string serialNumber)
    {
        lock (_syncObject)
        {
            DeviceHandler device = GetDevice(serialNumber);
            IHmdDevice deviceManagerDevice = DeviceManager.OpenHmdDevice(device.DeviceDescription);
            // The closure captures the serial, so the callback's own argument is not needed.
            deviceManagerDevice.SubscribeDeviceClosed(_ => DeviceClosedEvent(serialNumber));
            // Runs after the hardware open, so a handler not in Available state throws here.
            device.SetOpened();
            return deviceManagerDevice;
        }
    }

    public IMrDevice OpenMrDevice()
    {
        return DeviceManager.OpenMrDevice();
    }

    private void InitAvailableMrCameraDevices()
    {
        // No MR camera list is stored; listeners are only told to query again.
        AvailableMrCamerasChanged?.Invoke(this, EventArgs.Empty);
    }

    private void InitAvailableDevices()
    {
        lock (_syncObject)
        {
            var deviceDescs = GetDeviceDescs();

            foreach (DeviceDesc deviceDescription in deviceDescs)
            {
                AddDevice(deviceDescription);
            }
        }

        // Raised after the lock is released so handlers do not run while holding it.
        AvailableDevicesChanged?.Invoke(this, EventArgs.Empty);
    }

    private void AddDevice(DeviceDesc deviceDescription)
    {
        // A serial already present throws instead of replacing the existing handler and its state.
        if (!_devices.TryAdd(deviceDescription.sn, new DeviceHandler(deviceDescription)))
        {
            throw new InvalidOperationException($"Device {deviceDescription.sn} was not added.");
        }
    }

    private void RemoveDevice(string serialNumber)
    {
        if (!_devices.Remove(serialNumber, out _))
        {
            throw new InvalidOperationException($"Device {serialNumber} was not found to be removed");
        }
    }

    private DeviceHandler GetDevice(string serialNumber)
    {
        if (!_devices.TryGetValue(serialNumber, out DeviceHandler? device))
        {
            throw new DeviceNotConnectedException($"Device with serialNumber: {serialNumber} does not exist");
        }

        return device;
    }

    private List<DeviceDesc> GetDeviceDescs()
    {
        var deviceDescs = DeviceManager.GetDeviceList(DeviceType.HDM, false);

        return deviceDescs;
    }

    private List<DeviceDesc> GetMrCameraDeviceDescs()
    {
        var deviceDescs = DeviceManager.GetDeviceList(DeviceType.MR, false);

        return deviceDescs;
    }

    private void DeviceClosedEvent(string serialNumber)
    {
        // Offloaded so the device's close callback returns without waiting on the lock or on event
        // handlers.
        Task.Run(() =>
        {
            lock (_syncObject)
            {
                var device = GetDevice(serialNumber);
                device.SetClosed();
            }

            DeviceClosed?.Invoke(this, new DeviceEventArgs(serialNumber));
            AvailableDevicesChanged?.Invoke(this, EventArgs.Empty);
        });
    }

    private void AnyHmdEventHandler(SvcDeviceEventData data)
    {
        if (data.hwClass == DeviceType.HDM)
        {
            _serviceDeviceEventDatas.Post(data);
        }
    }

    private void AnyMrCamEventHandler(SvcDeviceEventData data)
    {
        _mrCameraEventDatas.Post(data);
    }

    private Task StartEventProcessingTask()
    {
        // If the loop throws, the continuation logs the innermost exception and raises
        // BackgroundTaskFailed; the loop is not restarted afterwards.
        return Task.Run(async () =>
        {
            await ProcessReceivedSvcDeviceEventDataAsync(_cancellationTokenSource.Token);
        }).ContinueWith(t =>
        {
            if (t.IsFaulted)
            {
                var exception = ExceptionHelper.GetInnermostException(t.Exception!);
                _logger.LogCritical(exception, string.Empty);
                BackgroundTaskFailed?.Invoke(this, exception);
            }
        }, _cancellationTokenSource.Token);
    }

    private Task StartMrCameraEventProcessingTask()
    {
        return Task.Run(async () =>
        {
            await ProcessReceivedMrCameraEventDataAsync(_cancellationTokenSource.Token);
        }).ContinueWith(t =>
        {
            if (t.IsFaulted)
            {
                var exception = ExceptionHelper.GetInnermostException(t.Exception!);
                _logger.LogCritical(exception, string.Empty);
                BackgroundTaskFailed?.Invoke(this, exception);
            }
        }, _cancellationTokenSource.Token);
    }

    private async Task ProcessReceivedSvcDeviceEventDataAsync(CancellationToken cancellationToken)
    {
        // The blocks are never completed, so this loop ends only through cancellation or an
        // exception.
        while (await _serviceDeviceEventDatas.OutputAvailableAsync(cancellationToken))
        {
            var eventData = await _serviceDeviceEventDatas.ReceiveAsync(cancellationToken);

            if (eventData.hwClass == DeviceType.HDM)
            {
                if (eventData.eventType == SvcDeviceEvent.DeviceArrived)
                {
                    // wait some time to properly plugged device event catch
                    await Task.Delay(2000, cancellationToken);
                    // The list is read again after the 2000 ms delay; a serial not listed by then
                    // is skipped, and one listed twice makes SingleOrDefault throw.
                    var deviceDesc = GetDeviceDescs().SingleOrDefault(device => device.sn == eventData.serialNumber);
                    if (deviceDesc is not null)
                    {
                        AddDevice(deviceDesc);
                        AvailableDevicesChanged?.Invoke(this, EventArgs.Empty);
                    }
                }
                else if (eventData.eventType == SvcDeviceEvent.DeviceRemoved)
                {
                    // An unknown serial throws DeviceNotConnectedException here, which ends this
                    // loop as faulted.
                    var device = GetDevice(eventData.serialNumber);
                    RemoveDevice(device.SerialNumber);
                    AvailableDevicesChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }

    private async Task ProcessReceivedMrCameraEventDataAsync(CancellationToken cancellationToken)
    {
        while (await _mrCameraEventDatas.OutputAvailableAsync(cancellationToken))
        {
            // The event's contents are discarded; every event gives one change notification.
            await _mrCameraEventDatas.ReceiveAsync(cancellationToken);
            // This 500 ms delay has no token, so a cancellation during it is only seen at the next
            // wait.
            await Task.Delay(500);
            AvailableMrCamerasChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
