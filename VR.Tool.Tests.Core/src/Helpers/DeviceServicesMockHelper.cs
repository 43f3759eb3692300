/*
 * Creates Moq doubles of the device services for tests; the communication and connection services
 * and the device mock are built once and shared, while each DeviceService read builds a new strict
 * mock.
 */
using Moq;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Interfaces;

namespace VR.Tool.Tests.Core.Helpers
{
    public static partial class DeviceServicesMockHelper
    {
        public static IDeviceCommunicationService DeviceCommunicationService { get; } = CreateDeviceCommunicationService();

        public static IDeviceConnectionService DeviceConnectionService { get; } = CreateDeviceConnectionService();

        public static IDeviceService DeviceService => CreateDeviceService();

        public static Mock<IDevice> DeviceMock { get; } = CreateDevice();

        public static IDevice Device => DeviceMock.Object;

        private static IDeviceConnectionService CreateDeviceConnectionService()
        {
            // Strict mocks throw on any call without a setup; only TerminateAsync is set up here,
            // returning an already completed task.
            Mock<IDeviceConnectionService> service = new(MockBehavior.Strict);
            _ = service.Setup(x => x.TerminateAsync()).Returns(Task.CompletedTask);
            return service.Object;
        }

        private static async Task ResetAsync(Mock<IDevice> device)
        {
            await Task.Delay(2000);
            // IsOpened is updated before each raise so handlers reading it during the event see
            // the new state; the whole reset takes about seven seconds.
            _ = device.SetupGet(x => x.IsOpened).Returns(false);
            device.Raise(x => x.OpenedStateChanged += null, new DeviceStateEventArgs(true));
            await Task.Delay(5000);
            _ = device.SetupGet(x => x.IsOpened).Returns(true);
            device.Raise(x => x.OpenedStateChanged += null, new DeviceStateEventArgs(false));
        }

        private static IDeviceService CreateDeviceService()
        {
            Mock<IDeviceService> service = new(MockBehavior.Strict);
            _ = service.SetupGet(x => x.IsOpened).Returns(true);
            // Calling Initialize raises OpenedStateChanged during the call itself, so handlers
            // must subscribe before it runs.
            _ = service.Setup(x => x.Initialize()).Raises(x => x.OpenedStateChanged += null, new DeviceStateEventArgs(false));
            return service.Object;
        }
    }
}
