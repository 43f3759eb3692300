/*
 * Creates the wizard view model from the DI container. It also asks through a dispatcher-queued
 * popup whether to start setup, and navigates to the wizard on Yes. One flag stops a second popup
 * from being queued while one is pending or open. The flag is cleared after the user answers,
 * whichever button they press.
 */
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Localization;
using Microsoft.Extensions.DependencyInjection;

namespace VR.Tool.WpfApp.ViewModels;

public class WizardService : IWizardService
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IPopupWindowProvider _popupWindowProvider;
    private readonly INavigationService _navigationService;
    private readonly IContext _dispatcherContext;
    private bool _isWizardPopupShown;

    public WizardService(IServiceProvider serviceProvider,
                         INavigationService navigationService,
                         IContext dispatcherContext,
                         IPopupWindowProvider popupWindowProvider
    )
    {
        _serviceProvider = serviceProvider;
        _navigationService = navigationService;
        _popupWindowProvider = popupWindowProvider;
        _dispatcherContext = dispatcherContext;
    }

    public WizardViewModel CreateWizardViewModel()
    {
        // GetRequiredService throws if WizardViewModel is not registered. Whether each call
        // returns a new instance depends on how it is registered.
        return _serviceProvider.GetRequiredService<WizardViewModel>();
    }

    public void ShowWizardPopup()
    {
        if (_isWizardPopupShown)
        {
            return;
        }
        // Set before queuing, so further calls return early until ShowPopupInternal has run.
        _isWizardPopupShown = true;

        _dispatcherContext.BeginInvoke(ShowPopupInternal);
    }

    private void ShowPopupInternal()
    {
        var showWizardPopupResult = _popupWindowProvider.ShowDecisionAndGetResult(TranslationManager.Instance.Translate("WizardPoipupWindow_LetsBeginWithSetup"), PopupButtonType.Yes, PopupButtonType.No, TranslationManager.Instance.Translate("WizardPoipupWindow_SetupWizard"));
        if (showWizardPopupResult)
        {
            _navigationService.Navigate(NavigationKeys.Wizard);
        }
        // Cleared after navigation, so a later call can ask again.
        _isWizardPopupShown = false;
    }
}
