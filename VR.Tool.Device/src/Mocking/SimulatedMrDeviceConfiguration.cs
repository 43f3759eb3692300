/*
 * Initial values for one simulated device: four version numbers, a numeric serial later shown as
 * hex, identifiers and flags, all required at creation.
 */
namespace VR.Tool.Device.Mocking
{
    public class SimulatedMrDeviceConfiguration
    {
        public required int Major { get; set; }

        public required int Minor { get; set; }

        public required int Bugfix { get; set; }

        public required int Build { get; set; }

        public required uint SerialNumber { get; set; }

        public required bool IsMaster { get; set; }

        public required string HardwareId { get; set; }

        public required string PortInfo { get; set; }

        public required bool IsMr3 { get; set; }
    }
}
