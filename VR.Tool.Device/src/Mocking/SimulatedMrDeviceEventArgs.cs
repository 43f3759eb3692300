/*
 * Passes a simulated device to event handlers through a primary constructor.
 */
namespace VR.Tool.Device.Mocking
{
    public class SimulatedMrDeviceEventArgs(ISimulatedMrDevice mrDevice) : EventArgs
    {
        public ISimulatedMrDevice MrDevice => mrDevice;
    }
}
