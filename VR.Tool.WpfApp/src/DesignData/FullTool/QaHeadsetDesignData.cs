/*
 * Exposes one default-constructed QaHeadsetViewModel, created once by the static constructor.
 */
using VR.Tool.WpfApp.ViewModels.FullTool.Qa;

namespace VR.Tool.WpfApp.DesignData.FullTool;

public static class QaHeadsetDesignData
{
    static QaHeadsetDesignData()
    {
        ViewModel = new QaHeadsetViewModel();
    }

    public static QaHeadsetViewModel ViewModel { get; }
}
