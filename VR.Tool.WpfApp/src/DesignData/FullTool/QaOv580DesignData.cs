/*
 * Exposes one default-constructed QaOv580ViewModel, created once by the static constructor.
 */
using VR.Tool.WpfApp.ViewModels.FullTool.Qa;

namespace VR.Tool.WpfApp.DesignData.FullTool;

public static class QaOv580DesignData
{
    static QaOv580DesignData()
    {
        ViewModel = new QaOv580ViewModel();
    }

    public static QaOv580ViewModel ViewModel { get; }
}
