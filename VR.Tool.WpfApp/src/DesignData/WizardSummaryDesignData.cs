/*
 * Exposes a WizardSummaryPageViewModel filled by the faker's Generate call, run once in the static
 * constructor.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData;

public static class WizardSummaryDesignData
{
    static WizardSummaryDesignData()
    {
        ViewModel = new WizardSummaryPageViewModelFaker().Generate();
    }

    public static WizardSummaryPageViewModel ViewModel { get; }
}
