/*
 * Simulates a device manager over in-memory simulated headsets and MR devices, so that device
 * enumeration, opening and hot-plug notifications work without hardware. Simulated devices are
 * passed in at construction. Their add and remove events move them in and out of the lists that
 * GetDeviceList and the Open methods read. The same events invoke the callbacks registered through
 * SubscribeSvcDeviceEvent for the matching hardware class. Opened headset handles are tracked per
 * serial number until they raise Closed, and TerminateAsync shuts down the headset simulators and
 * any handles still open.
 */
using Microsoft.Extensions.DependencyInjection;
using Selvelix.Common.Providers;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Services;
using VR.Tool.Common;
using SelmeVik;
using SelmeVik.DevCom;

namespace VR.Tool.Device.Mocking
{
    internal class DummyDeviceManager : IDeviceManager, ITerminator
    {
        private readonly IServiceProvider _serviceProvider;

        private readonly IDateTimeProvider _dateTimeProvider;
        /// <summary>
        /// Source of subscription ids; it is pre-incremented, so the first id handed out is 1 and 0
        /// is never returned.
        /// </summary>
        private ulong _idCounter;

        /// <summary>
        /// Holds every configured headset simulator, whether it is currently added or not;
        /// TerminateAsync walks this list rather than only the added ones.
        /// </summary>
        private readonly List<ISimulatedHeadsetDevice> _availableSimulatedHeadsetDevices = [];
        /// <summary>
        /// Holds only the headsets currently added to the system, each paired with the descriptor
        /// built when it was added; GetDeviceList and OpenHmdDevice read from here.
        /// </summary>
        private readonly List<(DeviceDesc DeviceDesc, ISimulatedHeadsetDevice SimulatedHeadsetDevice)> _simulatedHeadsetDevices = [];
        /// <summary>
        /// Open headset handles keyed by serial number; one serial can map to several handles,
        /// because each OpenHmdDevice call creates a new one.
        /// </summary>
        private readonly Dictionary<string, List<IDummyHmdDevice>> _hmdDevices = [];

        private readonly List<ISimulatedMrDevice> _availableSimulatedMrDevices = [];
        /// <summary>
        /// MR devices currently added, kept in the order their add events arrived.
        /// </summary>
        private readonly List<(DeviceDesc DeviceDesc, ISimulatedMrDevice SimulatedMrDevice)> _simulatedMrDevices = [];

        private readonly List<(ulong SubscriptionId, SvcDeviceEvent Event, DeviceType DeviceType, SvcDeviceEventCb Callback)> _svcDeviceHandlers = [];

        public DummyDeviceManager(IServiceProvider serviceProvider, IDateTimeProvider dateTimeProvider, IEnumerable<SimulatedHeadsetDevice> simulatedHeadsetDevices, IEnumerable<ISimulatedMrDevice> simulatedMrDevice)
        {
            _serviceProvider = serviceProvider;
            _dateTimeProvider = dateTimeProvider;

            Initialize(simulatedHeadsetDevices, simulatedMrDevice);
        }

        public uint GetApiVersion()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds a fresh list on each call: a mask of Head | Mr returns the headset descriptors
        /// first and then the MR ones, and a mask with neither flag returns an empty list.
        /// </summary>
        public List<DeviceDesc> GetDeviceList(DeviceType hwClassMask, bool notInstalled)
        {
            var result = new List<DeviceDesc>();

            if (hwClassMask.HasFlag(DeviceType.Head))
            {
                result.AddRange(_simulatedHeadsetDevices.Select(c => c.DeviceDesc));
            }

            if (hwClassMask.HasFlag(DeviceType.Mr))
            {
                result.AddRange(_simulatedMrDevices.Select(c => c.DeviceDesc));
            }

            return result;
        }

        public IHmdDevice OpenHmdDevice(DeviceDesc devDesc)
        {
            // Single throws when no added headset has this serial, for example after it was
            // removed, and also when two added headsets share one.
            var simulatedHeadsetDevice = _simulatedHeadsetDevices.Single(c => c.DeviceDesc.sn == devDesc.sn);
            var deviceDesc = simulatedHeadsetDevice.DeviceDesc;
            var simulatedHeadset = simulatedHeadsetDevice.SimulatedHeadsetDevice;

            // A new handle is created on every call, even when one is already open for the same
            // serial.
            var hmdDevice = new DummyHmdDevice(_dateTimeProvider, deviceDesc, simulatedHeadset);
            // The Closed subscription lets HmdDevice_Closed drop this handle from _hmdDevices once
            // it is closed.
            hmdDevice.Closed += HmdDevice_Closed;

            if (!_hmdDevices.TryGetValue(deviceDesc.sn, out List<IDummyHmdDevice>? hmdDevices))
            {
                hmdDevices = [];
                _hmdDevices[deviceDesc.sn] = hmdDevices;
            }

            _hmdDevices[deviceDesc.sn].Add(hmdDevice);

            return hmdDevice;
        }

        public ulong SubscribeSvcDeviceEvent(SvcDeviceEvent typeMask, DeviceType hwClassMask, SvcDeviceEventCb svcDevEventFn)
        {
            var id = ++_idCounter;
            _svcDeviceHandlers.Add((id, typeMask, hwClassMask, svcDevEventFn));
            return id;
        }

        public void UnsubscribeSvcDeviceEvent(ulong subId)
        {
            // Single throws for an unknown id or one already unsubscribed, so each id can be
            // removed only once.
            var handler = _svcDeviceHandlers.Single(c => c.SubscriptionId == subId);
            _svcDeviceHandlers.Remove(handler);
        }

        public IMrDevice OpenMrDevice()
        {
            var mrDevices = _simulatedMrDevices.Count;

            // Together these checks allow at most one master and one slave sharing a serial
            // number: two masters, two slaves or two different serials all throw, while an empty
            // list passes every check and yields a device built from no simulators.
            if (mrDevices > 2)
            {
                throw new InvalidOperationException("Maximum two MR devices can be availalbe!");
            }

            var masterDevices = _simulatedMrDevices.Select(c => c.SimulatedMrDevice).Count(c => c.Configuration.IsMaster);

            if (masterDevices == 2)
            {
                throw new InvalidOperationException("There can be only one master MR device");
            }

            var slaveDevices = _simulatedMrDevices.Select(c => c.SimulatedMrDevice).Count(c => c.Configuration.IsMaster == false);

            if (slaveDevices == 2)
            {
                throw new InvalidOperationException("There can be only one slave MR device");
            }

            var serialNumbers = _simulatedMrDevices.Select(c => c.SimulatedMrDevice.SerialNumber).Distinct().Count();

            if (serialNumbers > 1)
            {
                throw new InvalidOperationException("All MR devices have to have same serial number.");
            }

            // The firmware parser is resolved from the service provider on each call.
            return new DummyMrDevice(_dateTimeProvider, _serviceProvider.GetRequiredService<IMrFirmwareParser>(), _simulatedMrDevices.Select(c => c.SimulatedMrDevice));
        }

        public async Task TerminateAsync()
        {
            // Each simulator is awaited in turn, and all of them finish before any open headset
            // handle is terminated.
            foreach (var headsetDevice in _availableSimulatedHeadsetDevices)
            {
                await headsetDevice.TerminateAsync();
            }

            foreach (var hmdDevice in _hmdDevices.Values.SelectMany(c => c))
            {
                await hmdDevice.TerminateAsync();
            }
        }

        private void Initialize(IEnumerable<SimulatedHeadsetDevice> simulatedHeadsetDevices, IEnumerable<ISimulatedMrDevice> simulatedMrDevices)
        {
            // Handlers are attached before any AddDevice call, so add events raised from AddDevice
            // reach this manager.
            foreach (var device in simulatedHeadsetDevices)
            {
                device.AddToSystem += HeadsetDevice_AddToSystem;
                device.RemoveFromSystem += HeadsetDevice_RemoveFromSystem;
                _availableSimulatedHeadsetDevices.Add(device);
            }

            // Only the first headset is added at startup; the rest stay available but absent.
            // First throws if no headset simulator was supplied, while an empty MR sequence is
            // accepted.
            _availableSimulatedHeadsetDevices.First().AddDevice();

            foreach (var device in simulatedMrDevices)
            {
                device.AddToSystem += MrDevice_AddToSystem;
                device.RemoveFromSystem += MrDevice_RemoveFromSystem;
                _availableSimulatedMrDevices.Add(device);
            }

            // Unlike the headsets, every MR simulator is added at startup.
            foreach (var device in _availableSimulatedMrDevices)
            {
                device.AddDevice();
            }
        }

        private void HeadsetDevice_RemoveFromSystem(object? sender, SimulatedHeadsetDeviceEventArgs e)
        {
            // Headsets are matched by serial number here, while MR removal matches by reference.
            // The entry is removed before the callbacks run, so a callback no longer finds it
            // through GetDeviceList.
            var simulatedHeadsetDevice = _simulatedHeadsetDevices.Single(c => c.SimulatedHeadsetDevice.SerialNumber == e.HeadsetDevice.SerialNumber);
            _simulatedHeadsetDevices.Remove(simulatedHeadsetDevice);

            // Subscribers are filtered by equality with Head, so one registered with a combined
            // mask such as Head | Mr gets no callback. Only the hardware class is compared; the
            // stored event mask is not.
            foreach (var svcDeviceHandler in _svcDeviceHandlers.Where(c => c.DeviceType == DeviceType.Head))
            {
                svcDeviceHandler.Callback.Invoke(new SvcDeviceEventData()
                {
                    eventType = SvcDeviceEvent.SvcRem,
                    hwClass = DeviceType.Head,
                    serialNumber = e.HeadsetDevice.SerialNumber
                });
            }
        }

        private void HeadsetDevice_AddToSystem(object? sender, SimulatedHeadsetDeviceEventArgs e)
        {
            var deviceDesc = InitializeDeviceDesc(e.HeadsetDevice);
            // The device is recorded before subscribers are notified, so a callback can already
            // list and open it.
            _simulatedHeadsetDevices.Add((deviceDesc, e.HeadsetDevice));

            foreach (var svcDeviceHandler in _svcDeviceHandlers.Where(c => c.DeviceType == DeviceType.Head))
            {
                svcDeviceHandler.Callback.Invoke(new SvcDeviceEventData()
                {
                    eventType = SvcDeviceEvent.SvcAdd,
                    hwClass = DeviceType.Head,
                    serialNumber = e.HeadsetDevice.SerialNumber
                });
            }
        }

        private void MrDevice_RemoveFromSystem(object? sender, SimulatedMrDeviceEventArgs e)
        {
            // Single throws if this simulator is not currently in the added list.
            var simulatedMrDevice = _simulatedMrDevices.Single(c => c.SimulatedMrDevice == e.MrDevice);
            _simulatedMrDevices.Remove(simulatedMrDevice);

            foreach (var svcDeviceHandler in _svcDeviceHandlers.Where(c => c.DeviceType == DeviceType.Mr))
            {
                svcDeviceHandler.Callback.Invoke(new SvcDeviceEventData()
                {
                    eventType = SvcDeviceEvent.SvcRem,
                    hwClass = DeviceType.Mr,
                    serialNumber = e.MrDevice.SerialNumber
                });
            }
        }

        private void MrDevice_AddToSystem(object? sender, SimulatedMrDeviceEventArgs e)
        {
            var deviceDesc = InitializeDeviceDesc(e.MrDevice);
            _simulatedMrDevices.Add((deviceDesc, e.MrDevice));

            foreach (var svcDeviceHandler in _svcDeviceHandlers.Where(c => c.DeviceType == DeviceType.Mr))
            {
                svcDeviceHandler.Callback.Invoke(new SvcDeviceEventData()
                {
                    eventType = SvcDeviceEvent.SvcAdd,
                    hwClass = DeviceType.Mr,
                    serialNumber = e.MrDevice.SerialNumber
                });
            }
        }

        /// <summary>
        /// Headset descriptors carry the serial number and the simulator's children.
        /// </summary>
        private DeviceDesc InitializeDeviceDesc(ISimulatedHeadsetDevice simulatedHeadsetDevice)
        {
            return new DeviceDesc()
            {
                sn = simulatedHeadsetDevice.SerialNumber,
                children = simulatedHeadsetDevice.Children
            };
        }

        /// <summary>
        /// MR descriptors carry only the serial number; all other fields keep their defaults.
        /// </summary>
        private DeviceDesc InitializeDeviceDesc(ISimulatedMrDevice simulatedMrDevice)
        {
            return new DeviceDesc()
            {
                sn = simulatedMrDevice.SerialNumber
            };
        }

        private void HmdDevice_Closed(object? sender, HmdDeviceClosedEventArgs e)
        {
            // The indexer throws if no handle was ever opened for this serial. The list stays in
            // the dictionary even after it becomes empty.
            _hmdDevices[e.SerialNumber].Remove(e.HmdDevice);
        }
    }
}
