/*
 * Coordinates the main window's state with the device, navigation, system notifications and the
 * welcome page. The constructor subscribes to their events. OnWindowLoadedAsync then runs startup
 * in this order: an optional update check, device initialization, an optional firmware update, the
 * first-run setup check, and finally the driver status check. The view model holds the open wizard
 * and the selected tab, and derives IsWizardShown and IsFullScreen from them. Device events raise
 * error popups on the dispatcher context and can send navigation back to Home.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Services;
using VR.Tool.Core.Settings;
using VR.Tool.Device.Enums;
using VR.Tool.Device.EventArguments;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels
{
    public class MainWindowViewModel : ViewModelBase
    {
        private readonly ApplicationSettings _applicationSettings;
        private readonly IInstallerService _installerService;
        private readonly IDeviceTypePassedWizardService _deviceConnectionHistoryService;
        private readonly IServiceProvider _serviceProvider;
        private readonly IWizardService _wizardService;
        private readonly INavigationService _navigationService;
        private readonly IDorranixWelcomePageService _dorranixWelcomePageService;
        private readonly ISystemService _systemService;
        private readonly ICheckRuntimeService _checkRuntimeService;
        private readonly IDevice _device;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly ITranslationProvider _translationProvider;
        private readonly IContext _dispatcherContext;

        private WizardViewModel _wizard;
        private ViewModelBase _selectedTab;

        /// <summary>
        /// Leaves every service field unset, so only members that touch no service work on an
        /// instance built this way.
        /// </summary>
        public MainWindowViewModel()
        {
        }

        public MainWindowViewModel(
            IInstallerService installerService,
            IServiceProvider serviceProvider,
            IDeviceTypePassedWizardService deviceConnectionHistoryService,
            IWizardService wizardService,
            INavigationService navigationService,
            ISystemService systemService,
            ICheckRuntimeService checkRuntimeService,
            IDevice device,
            IPopupWindowProvider popupWindowProvider,
            ITranslationProvider translationProvider,
            IContext dispatcherContext, 
            ApplicationSettings applicationSettings,
            IDorranixWelcomePageService welcomePageService)
        {
            _applicationSettings = applicationSettings;
            _deviceConnectionHistoryService = deviceConnectionHistoryService;
            _installerService = installerService;
            _serviceProvider = serviceProvider;
            _wizardService = wizardService;
            _navigationService = navigationService;
            _systemService = systemService;
            _checkRuntimeService = checkRuntimeService;
            _device = device;
            _popupWindowProvider = popupWindowProvider;
            _translationProvider = translationProvider;
            _dispatcherContext = dispatcherContext;

            _navigationService.NavigationRequested += NavigationService_NavigationRequestedAsync;
            _device.OpenDeviceFailed += Device_OpenDeviceFailed;
            _device.OpenedStateChanged += Device_OpenedStateChanged;
            _device.DeviceType.ValueChanged += OnDeviceTypeChanged;
            _systemService.NotificationProcessInfoChanged += SystemService_NotificationProcessInfoChanged;
            _systemService.NotificationMessageReceived += SystemService_NotificationMessageReceived;
            
                _dorranixWelcomePageService = welcomePageService;
                _dorranixWelcomePageService.WelcomePageShown += DorranixWelcomePageService_WelcomePageShown;
            

            // Setting Wizard to null goes through its setter, so the closing wizard's strategy is
            // cleared and IsWizardShown is refreshed.
            CloseWizardCommand = new RelayCommand(param =>
            {
                if (Wizard != null)
                {
                    Wizard = null;
                }
            }, null);
            
            Title = Assembly.GetExecutingAssembly().GetName().Name;
        }

        public WizardViewModel Wizard
        {
            get => _wizard;
            set
            {
                // The outgoing wizard's ClearAsync is started but not awaited. It is also called
                // when the same wizard is assigned again.
                _wizard?.Strategy.ClearAsync();
                // IsWizardShown is derived from Wizard, so its change is raised alongside it.
                SetProperty(ref _wizard, value, others: new[] { nameof(IsWizardShown) });
            }
        }

        public bool IsWizardShown => Wizard != null;

        public ViewModelBase SelectedTab
        {
            get => _selectedTab;
            // IsFullScreen depends on the selected tab's navigation key, so its change is raised
            // too.
            set => SetProperty(ref _selectedTab, value, others: new[] { nameof(IsFullScreen) });
        }

        public string Title { get; }

        public ICommand CloseWizardCommand { get; }

        public bool IsFullScreen => IsFullScreenForDorranix;

        private bool IsFullScreenForDorranix
        {
            // True only while the welcome page is flagged as shown and the Home tab is selected.
            // For example, switching to Settings with the welcome page shown makes this false.
            get =>_dorranixWelcomePageService.IsWelcomePageShown 
                  && SelectedTab?.NavigationKey == NavigationKeys.Home;
        }

        public async Task OnWindowLoadedAsync()
        {
            var applicationSettings = _serviceProvider.GetRequiredService<ApplicationSettings>();
            // The update popup is only offered in online or full mode, and before the device is
            // initialized.
            if (applicationSettings.IsOnlinelMode || applicationSettings.IsFullMode)
            {
                var toolUpdatePopupProvider = _serviceProvider.GetRequiredService<IToolUpdatePopupProvider>();
                await toolUpdatePopupProvider.ShowUpdatePopupIfNewerVersionIsAvailableAsync(showUpToDateConfirmation: true);
            }

            await _device.InitializeAsync();

            if (applicationSettings.IsOnlinelMode || applicationSettings.IsFullMode)
            {
                // A firmware update only runs when initialization left the device opened.
                if (_device.IsOpened)
                {
                    var firmwareSettingsViewModel = _serviceProvider.GetRequiredService<FirmwareSettingsViewModel>();
                    await firmwareSettingsViewModel.FirmwareUpdateAsync(false);
                }
            }

            // This runs after InitializeAsync, so IsOpened and DeviceType describe the device
            // found at startup.
            CheckAndShowInitialSetup();

            await _installerService.CheckDriversStatusesAsync();
        }

        private void CheckAndShowInitialSetup()
        {
            // With an open device, the history is asked about that device type. Otherwise the
            // overload without arguments is used.
            bool wasDeviceAlreadyConnected = _device.IsOpened
                ? _deviceConnectionHistoryService.WasDeviceAlreadyConnected(_device.DeviceType.Value)
                : _deviceConnectionHistoryService.WasDeviceAlreadyConnected();

            if (wasDeviceAlreadyConnected) 
                return;

            // Headset types other than these two get no first-run setup.
            switch (_applicationSettings.HeadsetType)
            {
                case HeadsetType.Elletor:
                    _wizardService.ShowWizardPopup();
                    break;
                
                case HeadsetType.Dorranix:
                    _dorranixWelcomePageService.IsWelcomePageShown = true;
                    break;
            }
        }

        private async void NavigationService_NavigationRequestedAsync(object sender, string e)
        {
            // Wizard cannot be navigated to so it's treated specially
            if (e == NavigationKeys.Wizard)
            {
                // Wizard is assigned before its strategy initializes, so IsWizardShown is already
                // true while InitializeAsync runs. Other navigation keys are ignored here.
                var wizard = _wizardService.CreateWizardViewModel();
                Wizard = wizard;
                await wizard.Strategy.InitializeAsync();
            }
        }

        private void Device_OpenDeviceFailed(object sender, EventArgs e)
        {
            // The error popup is queued on the dispatcher context instead of being shown inside
            // the device's event handler.
            _dispatcherContext.BeginInvoke(() =>
            {
                _popupWindowProvider.ShowErrorAndWaitForClose(
                    _translationProvider.GetTranslation("OpenDeviceFailed_Message"), PopupButtonType.Ok);
            });
        }

        private void DorranixWelcomePageService_WelcomePageShown(object sender, EventArgs e)
        {
            // IsFullScreen reads the welcome page flag, so its change is raised for bindings to
            // re-read it.
            OnPropertyChanged(nameof(IsFullScreen));
        }

        private void Device_OpenedStateChanged(object sender, DeviceStateEventArgs e)
        {
            // Opened-state changes are ignored while a wizard is showing.
            if (IsWizardShown)
                return;

            var navigationKey = SelectedTab?.NavigationKey;
            // Only the Settings and FullTool tabs react to the device's state changing.
            if (navigationKey == NavigationKeys.Settings || navigationKey == NavigationKeys.FullTool)
            {
                OnDeviceDisconnectedInSettings(e);
            }
        }

        private void OnDeviceTypeChanged(object sender, EventArgs eventArgs)
        {
            // A type change is ignored while the device is closed, during a wizard, or away from
            // the Home tab. On Home, the first-run check is repeated, so a type with no connection
            // history brings up setup.
            if (_device.IsOpened == false)
                return;

            if (IsWizardShown)
                return;

            if (SelectedTab?.NavigationKey == NavigationKeys.Home)
            {
                CheckAndShowInitialSetup();
            }
        }

        private void OnDeviceDisconnectedInSettings(DeviceStateEventArgs e)
        {
            // Nothing is shown if the device is open again or the event marks the restart as
            // expected.
            if (_device.IsOpened || e.IsRestartExpected)
                return;

            _dispatcherContext.BeginInvoke(() =>
            {
                _popupWindowProvider.ShowErrorAndWaitForClose(
                    _translationProvider.GetTranslation("DeviceDisconnected_DeviceDisconnectedReturningToHomeScreen"), PopupButtonType.Ok);
                // Navigation to Home happens inside the same queued action, after the error popup
                // call returns.
                _navigationService.Navigate(NavigationKeys.Home);
            });
        }

        private void SystemService_NotificationProcessInfoChanged(object sender, NotificationProcessInfoChangedEventArgs e)
        {
            // The changed application info from the notification process is handed to the runtime
            // check.
            _checkRuntimeService.CheckRuntime(e.ApplicationInfo);
        }

        private void SystemService_NotificationMessageReceived(object sender, NotificationMessageReceivedEventArgs e)
        {
            // Unlike the device popups, this one is shown directly in the handler, and its title
            // comes from the TranslationManager singleton rather than the injected translation
            // provider.
            _popupWindowProvider.ShowInformationAndWaitForClose(e.Message, 
                TranslationManager.Instance.Translate("RuntimeNotification"), 
                PopupButtonType.Ok);
        }
    }
}
