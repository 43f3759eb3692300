/*
 * Generates one RenderingSettingsViewModel from its faker when the class is first used and exposes
 * it through a read-only property.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData;

public static class RenderingSettingsDesignData
{
    static RenderingSettingsDesignData()
    {
        ViewModel = new RenderingSettingsViewModelFaker().Generate();
    }

    public static RenderingSettingsViewModel ViewModel { get; }
}
