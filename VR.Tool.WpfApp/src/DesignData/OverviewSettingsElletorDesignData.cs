/*
 * Exposes a read-only static OverviewSettingsElletorViewModel built by its parameterless
 * constructor; the class itself is not declared static.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public class OverviewSettingsElletorDesignData
{
    static OverviewSettingsElletorDesignData()
    {
        ViewModel = new OverviewSettingsElletorViewModel();
    }

    public static OverviewSettingsElletorViewModel ViewModel { get; }
}
