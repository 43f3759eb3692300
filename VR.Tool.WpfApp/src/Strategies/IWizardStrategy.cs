/*
 * Strategy behind the wizard: it holds the page view models, the selected page, the back and close
 * commands, back-button visibility and the background image, and has async initialize and clear
 * steps. IsEnabledToGoBack is read-only, unlike IsNavigateBackButtonVisible.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.Strategies;

public interface IWizardStrategy
{
	ObservableCollection<WizardPageViewModelBase> Content { get; set; }

	WizardPageViewModelBase SelectedViewModel { get; set; }

	ICommand NavigateBack { get; set; }

	ICommand CloseWizard { get; set; }

	bool IsNavigateBackButtonVisible { get; set; }

	string BackgroundImageSource { get; set; }

	bool IsEnabledToGoBack { get; }

	Task InitializeAsync();

	Task ClearAsync();
}
