/*
 * Generates one WizardOpenXrDriverPageViewModel from its faker when the class is first used and
 * exposes it through a read-only property.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData;

public static class WizardOpenXrDriverPageDesignData
{
    static WizardOpenXrDriverPageDesignData()
    {
        ViewModel = new WizardOpenXrDriverPageViewModelFaker().Generate();
    }

    public static WizardOpenXrDriverPageViewModel ViewModel { get; }
}
