/*
 * Exposes one default-constructed QaLedLogoViewModel, created once by the static constructor.
 */
using VR.Tool.WpfApp.ViewModels.FullTool.Qa;

namespace VR.Tool.WpfApp.DesignData.FullTool;

public static class QaLedLogoDesignData
{
    static QaLedLogoDesignData()
    {
        ViewModel = new QaLedLogoViewModel();
    }

    public static QaLedLogoViewModel ViewModel { get; }
}
