/*
 * Holds the default content of the vrresources file as field initializers: a fixed identifier and
 * a nested map from device key to icon property name to icon path.
 */
using System.Collections.Generic;

namespace RenbeDex.Entities
{
    /// <summary>
    /// The driver's resources\driver.vrresources: the headset's status icons, depacked from
    /// archive_ovr into resources\icons.
    /// </summary>
    class JsonVRResources
    {
        public string jsonid = "vrresources";
        /// <summary>
        /// Keyed by device (only HMD here), then by property name. The {elletor} prefix in each
        /// path is kept as literal text and is not expanded here.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> statusicons = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "HMD", new Dictionary<string, string>
                {
                    { "Prop_NamedIconPathDeviceOff_String", "{elletor}/icons/headset_off.png" },
                    { "Prop_NamedIconPathDeviceReady_String", "{elletor}/icons/headset_ready.png" }
                }
            }
        };
    }
}
