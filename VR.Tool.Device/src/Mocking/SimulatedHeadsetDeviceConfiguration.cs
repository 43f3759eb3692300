/*
 * Settings a simulated headset reads: the identity it reports, whether it adds an Ultraleap child,
 * the delay of each reset stage, and the start time for IMU timestamps.
 */
using SelmeVik.DevCom;

namespace VR.Tool.Device.Mocking
{
    public class SimulatedHeadsetDeviceConfiguration
    {
        public uint SerialNumber { get; set; } = 0x5F000001;

        public string ProductId { get; set; } = "something1234"; // generic simulator device

        public bool HasUltraleap { get; set; } = true;

        public TimeSpan DelayBeforeReset { get; set; } = TimeSpan.FromSeconds(2);

        public TimeSpan DelayBeforeRemoval { get; set; } = TimeSpan.FromSeconds(2);

        public TimeSpan DelayBeforeAdding { get; set; } = TimeSpan.FromSeconds(2);

        /// <summary>
        /// Taken when the instance is created.
        /// </summary>
        public DateTimeOffset Start { get; set; } = DateTimeOffset.Now;
    }
}
