/*
 * Simulated Imu state; anyone can read it, but only code inside this assembly can change it.
 */
namespace VR.Tool.Device.Mocking.Models
{
    public class Imu
    {
        public bool Enabled { get; internal set; }
        
        public bool MultiImuSupported { get; internal set; }

        public bool MultiImuRunning { get; internal set; }

        public double BiasThresh { get; internal set; }

        public double DeadZone { get; internal set; }
    }
}
