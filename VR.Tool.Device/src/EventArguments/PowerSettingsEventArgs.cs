/*
 * Event arguments carrying a PowerSettings object, the payload of IDeviceCommunicationService's
 * PowerSettingsChanged event, read-only after construction.
 */
using VR.Tool.Device.Models.DeviceCommunicationModels;

namespace VR.Tool.Device.EventArguments
{
    public class PowerSettingsEventArgs : EventArgs
    {
        public PowerSettingsEventArgs(PowerSettings powerSettings)
        {
            PowerSettings = powerSettings;
        }

        public PowerSettings PowerSettings { get; }
    }
}
