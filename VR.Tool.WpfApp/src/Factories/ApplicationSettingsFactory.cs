using VR.Tool.Core.Settings;
using VR.Tool.Core.Enums;
using VR.Tool.Device.Enums;

namespace VR.Tool.WpfApp.Factories;

public static class ApplicationSettingsFactory
{
    public static ApplicationSettings Create()
    {
        // Every call gives Production mode with the Dorranix headset.
        return new ApplicationSettings(ApplicationModeType.Production, HeadsetType.Dorranix);
    }
}
