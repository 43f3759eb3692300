/*
 * Holds string sub-command names used with the anx request: power on or off, hpd on or off, chip
 * reset and video reset.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels
{
    public static class AnxSubCmdTypes
    {
        public const string PowerOn = "power_on";
        public const string PowerOff = "power_off";
        public const string HpdOn = "hpd_on";
        public const string HpdOff = "hpd_off";
        public const string ChipReset = "chip_reset";
        public const string VideoReset = "video_reset";
    }
}
