/*
 * Simulated logo light: an on or off flag plus a colour held as three byte channels.
 */
namespace VR.Tool.Device.Mocking.Models
{
    internal class LedLogo
    {
        public required bool Enabled { get; set; }

        public required byte R { get; set; }

        public required byte G { get; set; }

        public required byte B { get; set; }
    }
}
