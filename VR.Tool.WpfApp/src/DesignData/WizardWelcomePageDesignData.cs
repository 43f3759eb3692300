/*
 * Exposes a WizardWelcomePageViewModel filled by the faker's Generate call, run once in the static
 * constructor.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData;

public static class WizardWelcomePageDesignData
{
    static WizardWelcomePageDesignData()
    {
        ViewModel = new WizardWelcomePageViewModelFaker().Generate();
    }

    public static WizardWelcomePageViewModel ViewModel { get; }
}
