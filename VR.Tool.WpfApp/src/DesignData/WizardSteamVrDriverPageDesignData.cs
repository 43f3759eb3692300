/*
 * Exposes a WizardSteamVrDriverPageViewModel whose values come from the faker's Generate call, run
 * once in the static constructor.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData;

public static class WizardSteamVrDriverPageDesignData
{
    static WizardSteamVrDriverPageDesignData()
    {
        ViewModel = new WizardSteamVrDriverPageViewModelFaker().Generate();
    }

    public static WizardSteamVrDriverPageViewModel ViewModel { get; }
}
