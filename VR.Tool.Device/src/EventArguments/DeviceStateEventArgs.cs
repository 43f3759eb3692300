/*
 * Event arguments recording whether a restart was expected, fixed once constructed and read-only.
 */
namespace VR.Tool.Device.EventArguments
{
    public class DeviceStateEventArgs : EventArgs
    {
        public DeviceStateEventArgs(bool isRestartExpected)
        {
            IsRestartExpected = isRestartExpected;
        }

        public bool IsRestartExpected { get; }
    }
}
