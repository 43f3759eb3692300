using SelmeVik;
using VR.Tool.Device.Enums;

namespace VR.Tool.Core.Extensions
{
    public static class HeadsetTypeExtensions
    {

        public static ServiceType ToServiceType(this HeadsetType headsetType)
        {
            // Every headset type other than Dorranix, including any added later, maps to Vrstorm.
            return headsetType switch
            {
                HeadsetType.Dorranix => ServiceType.Dorranix,
                _ => ServiceType.Vrstorm
            };
        }
    }
}
