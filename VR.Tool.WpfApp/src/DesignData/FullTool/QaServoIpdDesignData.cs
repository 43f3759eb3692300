/*
 * Exposes one default-constructed QaServoIpdViewModel, created once by the static constructor.
 */
using VR.Tool.WpfApp.ViewModels.FullTool.Qa;

namespace VR.Tool.WpfApp.DesignData.FullTool;

public static class QaServoIpdDesignData
{
    static QaServoIpdDesignData()
    {
        ViewModel = new QaServoIpdViewModel();
    }

    public static QaServoIpdViewModel ViewModel { get; }
}
