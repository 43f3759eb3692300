/*
 * Generates one SoundSettingsViewModel from its faker when the class is first used and exposes it
 * through a read-only static property.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData
{
    public static class SoundSettingsDesignData
    {
        static SoundSettingsDesignData()
        {
            ViewModel = new SoundSettingsViewModelFaker().Generate();
        }

        public static SoundSettingsViewModel ViewModel { get; }
    }
}
