/*
 * Creates the wizard view model and shows the wizard as a popup.
 */
namespace VR.Tool.WpfApp.ViewModels;

public interface IWizardService
{
	WizardViewModel CreateWizardViewModel();
	void ShowWizardPopup();
}
