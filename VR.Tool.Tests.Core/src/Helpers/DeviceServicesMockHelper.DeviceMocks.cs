/*
 * Supplies Moq test doubles for the device services: a communication service with no setups, and a
 * device that reports itself open and runs ResetAsync for each headset reset.
 */
using Moq;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Interfaces;

namespace VR.Tool.Tests.Core.Helpers
{
    public static partial class DeviceServicesMockHelper
    {
        private static IDeviceCommunicationService CreateDeviceCommunicationService()
        {
            Mock<IDeviceCommunicationService> service = new();
            return service.Object;
        }

        /// <summary>
        /// The device starts opened; ResetHeadsetAsync runs the simulated reset cycle.
        /// </summary>
        private static Mock<IDevice> CreateDevice()
        {
            Mock<IDevice> device = new();
            _ = device.SetupGet(x => x.IsOpened).Returns(true);
            // The factory lambda runs ResetAsync on every call and gets a fresh task each time. It
            // passes the mock itself, so the reset works on this same device.
            _ = device.Setup(x => x.ResetHeadsetAsync()).Returns(() => ResetAsync(device));
            return device;
        }
    }
}
