/*
 * Creates one VrViewSettingsViewModel with its parameterless constructor and exposes it through a
 * read-only static property.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData
{
    public static class VrViewSettingsDesignData
    {
        static VrViewSettingsDesignData()
        {
            ViewModel = new VrViewSettingsViewModel();
        }

        public static VrViewSettingsViewModel ViewModel { get; }
    }
}
