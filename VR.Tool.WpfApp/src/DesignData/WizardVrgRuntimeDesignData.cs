/*
 * Exposes a WizardElletorRuntimeViewModel filled by the faker's Generate call, run once in the
 * static constructor.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData;

public static class WizardVrgRuntimeDesignData
{
    static WizardVrgRuntimeDesignData()
    {
        ViewModel = new WizardElletorRuntimeViewModelFaker().Generate();
    }

    public static WizardElletorRuntimeViewModel ViewModel { get; }
}
