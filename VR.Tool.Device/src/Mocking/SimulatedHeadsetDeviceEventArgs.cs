/*
 * Passes a simulated headset to event handlers through a primary constructor.
 */
namespace VR.Tool.Device.Mocking
{
    public class SimulatedHeadsetDeviceEventArgs(ISimulatedHeadsetDevice headsetDevice) : EventArgs
    {
        public ISimulatedHeadsetDevice HeadsetDevice => headsetDevice;
    }
}
