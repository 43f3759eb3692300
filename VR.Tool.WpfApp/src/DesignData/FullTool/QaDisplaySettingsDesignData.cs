/*
 * Exposes one default-constructed QaDisplaySettingsViewModel, created once by the static
 * constructor on first use.
 */
using VR.Tool.WpfApp.ViewModels.FullTool.Qa;

namespace VR.Tool.WpfApp.DesignData.FullTool;

public static class QaDisplaySettingsDesignData
{
    static QaDisplaySettingsDesignData()
    {
        ViewModel = new QaDisplaySettingsViewModel();
    }

    public static QaDisplaySettingsViewModel ViewModel { get; }
}
