/*
 * Exposes one default-constructed WizardReadyToGoPageViewModel, created once by the static
 * constructor.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class WizardReadyToGoDesignData
{
    static WizardReadyToGoDesignData()
    {
        ViewModel = new WizardReadyToGoPageViewModel();
    }

    public static WizardReadyToGoPageViewModel ViewModel { get; }
}
