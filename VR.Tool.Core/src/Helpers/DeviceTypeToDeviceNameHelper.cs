/*
 * Turns a DeviceType into a display string through two switch expressions that list the same
 * cases. The two differ only for Xtal8k and Xtal5k. Unknown maps to the text "Unknown", and any
 * value that is not listed throws InvalidOperationException at run time. That covers an integer
 * cast to DeviceType with no matching member, and an enum member that has no case here.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Helpers
{
    /// <summary>
    /// A stateless static lookup; the two switches share no data, so only hand editing keeps their
    /// lists in step.
    /// </summary>
    public static class DeviceTypeToDeviceNameHelper
    {
        /// <summary>
        /// Gives Xtal8k and Xtal5k the one shared label "XTAL 8K/5K"; every other case returns the
        /// same string as GetMyHeadsetName. A new DeviceType member needs an arm in both switches,
        /// or the default arm makes both methods throw for it.
        /// </summary>
        public static string GetName(DeviceType deviceType) => deviceType switch
        {
            DeviceType.Xtal3Mr => "XTAL 3 NEO/MR",
            DeviceType.Xtal3Vr => "XTAL 3 VR",
            DeviceType.Xtal8k => "XTAL 8K/5K",
            DeviceType.Xtal5k => "XTAL 8K/5K",
            DeviceType.DorranixVR1 => "Dorranix VR1",
            DeviceType.DorranixVR1Classic => "Dorranix VR1 Classic",
            DeviceType.DorranixVR1Striker => "Dorranix VR1 Striker",
            DeviceType.DorranixVR1Visionary => "Dorranix VR1 Visionary",
            DeviceType.DorranixVR1Titan => "Dorranix VR1 Titan",
            DeviceType.DorranixVR1Specter => "Dorranix VR1 Specter",
            DeviceType.DorranixVR1Ultimate => "Dorranix VR1 Ultimate",
            DeviceType.DorranixVR1Translucent => "Dorranix VR1 Translucent",
            DeviceType.DorranixVR1Military => "Dorranix VR1 Military",
            DeviceType.DorranixOne => "Dorranix One",
            DeviceType.DorranixExpress => "Dorranix Express",
            DeviceType.DorranixExpressPro => "Dorranix Express Pro",
            DeviceType.DorranixExpressProWifi => "Dorranix Express Pro WiFi",
            DeviceType.DorranixHero => "Dorranix Hero",
            DeviceType.DorranixStrata => "Dorranix Strata",
            DeviceType.DorranixExpressCastellan => "Dorranix Express Castellan",
            DeviceType.DorranixStrataPlus => "Dorranix Strata Plus",
            DeviceType.DorranixStrataPlusCastellan => "Dorranix Strata Plus Castellan",
            DeviceType.VrCmd1 => "VR CMD1",
            DeviceType.VrAio1 => "VR AIO1",
            DeviceType.VrRfh1 => "VR RFH1",
            DeviceType.VrRbh1 => "VR RBH1",
            DeviceType.Unknown => "Unknown",
            _ => throw new InvalidOperationException($"Unknown device type: {deviceType}.")
        };

        /// <summary>
        /// The model-specific variant: Xtal8k gives "XTAL 8K" and Xtal5k gives "XTAL 5K", where
        /// GetName returns the combined label for both. Each call is a pure lookup with no shared
        /// state, so the method can be called from any thread.
        /// </summary>
        public static string GetMyHeadsetName(DeviceType deviceType) => deviceType switch
        {
            DeviceType.Xtal3Mr => "XTAL 3 NEO/MR",
            DeviceType.Xtal3Vr => "XTAL 3 VR",
            DeviceType.Xtal8k => "XTAL 8K",
            DeviceType.Xtal5k => "XTAL 5K",
            DeviceType.DorranixVR1 => "Dorranix VR1",
            DeviceType.DorranixVR1Classic => "Dorranix VR1 Classic",
            DeviceType.DorranixVR1Striker => "Dorranix VR1 Striker",
            DeviceType.DorranixVR1Visionary => "Dorranix VR1 Visionary",
            DeviceType.DorranixVR1Titan => "Dorranix VR1 Titan",
            DeviceType.DorranixVR1Specter => "Dorranix VR1 Specter",
            DeviceType.DorranixVR1Ultimate => "Dorranix VR1 Ultimate",
            DeviceType.DorranixVR1Translucent => "Dorranix VR1 Translucent",
            DeviceType.DorranixVR1Military => "Dorranix VR1 Military",
            DeviceType.DorranixOne => "Dorranix One",
            DeviceType.DorranixExpress => "Dorranix Express",
            DeviceType.DorranixExpressPro => "Dorranix Express Pro",
            DeviceType.DorranixExpressProWifi => "Dorranix Express Pro WiFi",
            DeviceType.DorranixHero => "Dorranix Hero",
            DeviceType.DorranixStrata => "Dorranix Strata",
            DeviceType.DorranixExpressCastellan => "Dorranix Express Castellan",
            DeviceType.DorranixStrataPlus => "Dorranix Strata Plus",
            DeviceType.DorranixStrataPlusCastellan => "Dorranix Strata Plus Castellan",
            DeviceType.VrCmd1 => "VR CMD1",
            DeviceType.VrAio1 => "VR AIO1",
            DeviceType.VrRfh1 => "VR RFH1",
            DeviceType.VrRbh1 => "VR RBH1",
            DeviceType.Unknown => "Unknown",
            _ => throw new InvalidOperationException($"Unknown device type: {deviceType}.")
        };
    }
}
