/*
 * Exposes one default-constructed WizardHardwareCheckVrgViewModel, created once by the static
 * constructor on first use.
 */
using VR.Tool.WpfApp.ViewModels.Vrg;

namespace VR.Tool.WpfApp.DesignData.Vrg;

public static class WizardHardwareCheckVrgDesignData
{
    static WizardHardwareCheckVrgDesignData()
    {
        ViewModel = new WizardHardwareCheckVrgViewModel();
    }

    public static WizardHardwareCheckVrgViewModel ViewModel { get; }
}
