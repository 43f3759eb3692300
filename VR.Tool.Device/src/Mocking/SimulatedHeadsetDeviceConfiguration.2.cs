/*
 * Settings for one simulated headset: a start time, serial number, delays before reset, removal
 * and re-adding, a product id that defaults to empty, and a feature flag.
 */
namespace VR.Tool.Device.Mocking
{
    public class SimulatedHeadsetDeviceConfiguration
    {
        public required DateTime Start { get; init; }

        public required uint SerialNumber { get; set; }

        public required TimeSpan DelayBeforeReset { get; init; }

        public required TimeSpan DelayBeforeRemoval { get; init; }

        public required TimeSpan DelayBeforeAdding { get; init; }

        public string ProductId { get; set; } = string.Empty;

        public required bool HasUltraleap { get; init; }
    }
}
