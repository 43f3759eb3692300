/*
 * Generates one WizardConnectionPageViewModel from its faker when the class is first used and
 * exposes it through a read-only property.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData;

public static class WizardConnectionPageDesignData
{
    static WizardConnectionPageDesignData()
    {
        ViewModel = new WizardConnectionPageViewModelFaker().Generate();
    }
        
    public static WizardConnectionPageViewModel ViewModel { get; }
}
