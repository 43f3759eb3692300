/*
 * Exposes one default-constructed QaIrBrightnessViewModel, created once by the static constructor
 * on first use.
 */
using VR.Tool.WpfApp.ViewModels.FullTool.Qa;

namespace VR.Tool.WpfApp.DesignData.FullTool;

public static class QaIrBrightnessDesignData
{
    static QaIrBrightnessDesignData()
    {
        ViewModel = new QaIrBrightnessViewModel();
    }

    public static QaIrBrightnessViewModel ViewModel { get; }
}
