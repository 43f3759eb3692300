/*
 * Mutable power and Hpd flags plus an init-only support flag for simulated state.
 */
namespace VR.Tool.Device.Mocking.Models
{
    internal class AnxData
    {
        public required bool IsPowerOn { get; set; }

        public required bool IsHpdOn { get; set; }

        public required bool Supported { get; init; }
    }
}
