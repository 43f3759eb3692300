/*
 * Generates one VirtualDesktopSettingsViewModel from its faker when the class is first used and
 * exposes it through a read-only static property.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData
{
    public static class VirtualDesktopDesignData
    {
        static VirtualDesktopDesignData()
        {
            ViewModel = new VirtualDesktopSettingsViewModelFaker().Generate();
        }

        public static VirtualDesktopSettingsViewModel ViewModel { get; }
    }
}
