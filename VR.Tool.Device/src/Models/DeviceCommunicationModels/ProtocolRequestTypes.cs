/*
 * Holds the wire names of the protocol request types as lowercase, underscore-separated strings.
 * Each is a const, so its value is compiled into every calling assembly, and changing one means
 * rebuilding those callers too. The constant names mix upper case and Pascal case, but only the
 * string values matter on the wire. A second group carries the async_ prefix.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels
{
    public static class ProtocolRequestTypes
    {
        public const string ANX = "anx";
        public const string IDENT = "ident";
        public const string VersionInfo = "verinfo";
        public const string DUMPNVM = "dump_nvm";
        public const string FWUPGRADE = "fwupgrade";
        public const string FWRESTORE = "fwrestore";
        public const string IMU = "imu";
        public const string MAGCAL = "magcal";
        public const string TIME = "time";
        public const string ECHO = "echo";
        public const string LCDBRIGHTNESS = "lcd_brightness";
        public const string LcdResolution = "lcd_resolution";
        public const string LCDSTATE = "lcd_state";
        public const string DPSCAN = "dp_scan";
        public const string LEDBRIGHTNESS = "led_brightness";
        public const string LEDPATTERN = "led_pattern";
        /// <summary>
        /// ipd and ipd_result are separate names, so a request and its result are told apart by
        /// type string rather than by payload.
        /// </summary>
        public const string IPD = "ipd";
        public const string IPDRESULT = "ipd_result";
        public const string BUTTON = "button";
        public const string RESET = "reset";
        public const string RESTORENVM = "restore_nvm";
        public const string DEBUG = "debug";
        public const string CPUSTATS = "cpu_stats";
        public const string LCDTEST = "lcd_test";
        public const string LEDLOGO = "led_logo";
        public const string SENSORTEST = "sensor_test";
        public const string FWLOCK = "fwlock";
        public const string EYESCAN = "eyescan";
        public const string IRBRIGHTNESS = "ir_brightness";
        public const string SCREENSAVER = "screensaver";
        public const string EDID = "edid";
        public const string STATS = "stats";
        public const string TEMP = "temp";
        public const string AUTH = "auth";
        public const string USB = "usb";
        public const string BRINGUP = "bringup";
        public const string LICENSE = "license";
        public const string RTC = "rtc";
        public const string HMDINFO = "hmd_info";

        /// <summary>
        /// Each async_ name prefixes one request name above: async_imu pairs with imu and
        /// async_eyescan with eyescan, and the same holds for all ten. Adding a new async type
        /// means keeping both strings in step.
        /// </summary>
        public const string ASYNCIMU = "async_imu";
        public const string ASYNCMAGCAL = "async_magcal";
        public const string ASYNCDEBUG = "async_debug";
        public const string ASYNCIPD = "async_ipd";
        public const string ASYNCIPDRESULT = "async_ipd_result";
        public const string ASYNCBUTTON = "async_button";
        public const string ASYNCLCDBRIGHTNESS = "async_lcd_brightness";
        public const string ASYNCLEDBRIGHTNESS = "async_led_brightness";
        public const string ASYNCLEDPATTERN = "async_led_pattern";
        public const string ASYNCEYESCAN = "async_eyescan";
    }
}
