/*
 * Generates one WizardViewModel from its faker in the static constructor and exposes it through a
 * read-only property.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData;

public static class WizardDesignData
{
    static WizardDesignData()
    {
        ViewModel = new WizardViewModelFaker().Generate();
    }

    public static WizardViewModel ViewModel { get; }
}
