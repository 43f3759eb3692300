/*
 * View model for the headset overview: it shows the device type, firmware, display mode and sound
 * parameter, component install status and versions, and the tool's own version. It also toggles
 * two components and navigates by key. Initialize subscribes to device and installer events and
 * Uninitialize removes the same handlers, so the two calls must be paired. Calling Initialize
 * twice would attach each handler twice. Component status strings are computed on read and
 * refreshed by the installer's info-received events.
 */
using System.Reflection;
using System.Windows.Input;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Settings;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Factories;

namespace VR.Tool.WpfApp.ViewModels;

public class MyHeadsetViewModel : ViewModelBase
{
    private readonly IInstallerService _installerService;
    private readonly INavigationService _navigationService;
    private readonly IToolUpdatePopupProvider _toolUpdatePopupProvider;
    private readonly IDevice _device;
    private string _vrToolVersion;

    private bool _isHeadsetConnected;
    /// <summary>
    /// Null until the installer's info event assigns it. SwitchOpenXrRuntimeAsync relies on it
    /// being non-null.
    /// </summary>
    private bool? _isOpenXrRuntimeEnabled;
    private bool? _isSteamVrDriverEnabled;
    private LocalizedEnumViewModel<TrackingType> _activeTracking;

    public MyHeadsetViewModel()
    {
    }

    public MyHeadsetViewModel(IToolUpdatePopupProvider toolUpdatePopupProvider, IInstallerService installerService, ApplicationSettings applicationSettings, INavigationService navigationService,
        IResettingDeviceParameterFactory resettingDeviceParameterFactory, ILocalizedEnumViewModelFactory localizedEnumViewModelFactory, IRegisters registers, IDevice device)
    {
        _installerService = installerService;
        _navigationService = navigationService;
        _toolUpdatePopupProvider = toolUpdatePopupProvider;
        _device = device;

        IsSoundEnabled = resettingDeviceParameterFactory.Create(_device.IsSoundEnabled, true);
        ApplicationMode = applicationSettings.ApplicationMode;

        // A command parameter that isn't a string becomes null and is ignored by OnNavigate.
        NavigateCommand = new RelayCommand(x => OnNavigate(x as string), () => true);
        SwitchSteamVrDriverCommand = new RelayCommand(async x => await SwitchSteamVrDriverAsync(), () => true);
        SwitchOpenXrRuntimeCommand = new RelayCommand(async x => await SwitchOpenXrRuntimeAsync(), () => true);
        CheckVrToolUpdateCommand = new RelayCommand(async x => await _toolUpdatePopupProvider.ShowUpdatePopupIfNewerVersionIsAvailableAsync(), () => true);

        // Built once from the current tracking register and then replaceable through the
        // ActiveTracking setter.
        _activeTracking = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(registers.Tracking.Current.Register);
    }

    public ICommand NavigateCommand { get; }
    public ICommand SwitchSteamVrDriverCommand { get; }
    public ICommand SwitchOpenXrRuntimeCommand { get; }
    public ICommand CheckVrToolUpdateCommand { get; }

    public IDeviceValue<DeviceType> DeviceType => _device.DeviceType;

    public IDeviceValue<FirmwareVersion> FirmwareVersion => _device.FirmwareVersion;

    public IDeviceParameter<string> DisplayMode => _device.LcdResolution;

    public IDeviceParameter<bool> IsSoundEnabled { get; }
    public ApplicationModeType ApplicationMode { get; }

    public bool? IsSteamVrDriverEnabled
    {
        get => _isSteamVrDriverEnabled;
        set => SetProperty(ref _isSteamVrDriverEnabled, value);
    }

    public bool? IsOpenXrRuntimeEnabled
    {
        get => _isOpenXrRuntimeEnabled;
        set => SetProperty(ref _isOpenXrRuntimeEnabled, value);
    }

    /// <summary>
    /// Each status reads "checking" while the installed flag is null, the component version when it
    /// is true, and "not installed" when it is false.
    /// </summary>
    public string VrgRuntimeInstallationStatusOrVersion => GetInstallationStatusOrVersion(_installerService.IsElletorRuntimeInstalled, _installerService.RuntimeVersion);
    public string SteamVrDriverInstallationStatusOrVersion => GetInstallationStatusOrVersion(_installerService.IsSteamVrDriverInstalled, _installerService.SteamDriverVersion);
    public string OpenXrDriverInstallationStatusOrVersion => GetInstallationStatusOrVersion(_installerService.IsElletorOpenXrDriverInstalled, _installerService.OpenXrDriverVersion);
    public string VrgServiceInstallationStatusOrVersion => GetInstallationStatusOrVersion(_installerService.IsElletorServiceInstalled, _installerService.ElletorServiceVersion);

    public string VRToolVersion
    {
        get => _vrToolVersion;
        private set => SetProperty(ref _vrToolVersion, value);
    }

    public bool IsHeadsetConnected
    {
        get => _isHeadsetConnected;
        private set => SetProperty(ref _isHeadsetConnected, value);
    }

    public LocalizedEnumViewModel<TrackingType> ActiveTracking
    {
        get => _activeTracking;
        set => SetProperty(ref _activeTracking, value);
    }

    public void Initialize()
    {
        _device.OpenedStateChanged += OnHeadsetConnected;

        _installerService.ElletorRuntimeInfoRecieved += OnVrgRuntimeInfoRecieved;
        _installerService.OpenXrInfoRecieved += OnOpenXrInfoRecieved;
        _installerService.SteamVrInfoRecieved += OnSteamVrInfoRecieved;
        _installerService.ElletorServiceInfoRecieved += OnVrgServiceInfoRecieved;

        // Version of the assembly running this code.
        VRToolVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        // The opened-state event only reports later changes, so the current connection state is
        // read once here.
        UpdateHeadsetData();
    }    

    public void Uninitialize()
    {
        _device.OpenedStateChanged -= OnHeadsetConnected;

        _installerService.ElletorRuntimeInfoRecieved -= OnVrgRuntimeInfoRecieved;
        _installerService.OpenXrInfoRecieved -= OnOpenXrInfoRecieved;
        _installerService.SteamVrInfoRecieved -= OnSteamVrInfoRecieved;
        _installerService.ElletorServiceInfoRecieved -= OnVrgServiceInfoRecieved;
    }

    /// <summary>
    /// The enabled flag decides the action: true enables the driver and false disables it. The flag
    /// goes to Guard first because reading .Value on a null bool? throws InvalidOperationException.
    /// </summary>
    public async Task SwitchSteamVrDriverAsync()
    {
        Guard.IsNotNullInContext(IsSteamVrDriverEnabled, nameof(IsSteamVrDriverEnabled));

        if (IsSteamVrDriverEnabled.Value)
        {
            await _installerService.EnableSteamVrDriverAsync();
        }
        else
        {
            await _installerService.DisableSteamVrDriverAsync();
        }
    }

    public async Task SwitchOpenXrRuntimeAsync()
    {
        Guard.IsNotNullInContext(IsOpenXrRuntimeEnabled, nameof(IsOpenXrRuntimeEnabled));

        if (IsOpenXrRuntimeEnabled.Value)
        {
            await _installerService.EnableOpenXrDriverAsync();
        }
        else
        {
            await _installerService.DisableOpenXrDriverAsync();
        }
    }

    private void OnHeadsetConnected(object? sender, System.EventArgs eventArgs) => UpdateHeadsetData();

    private void UpdateHeadsetData()
    {
        IsHeadsetConnected = _device.IsOpened;
    }

    private void OnVrgRuntimeInfoRecieved(object? sender, System.EventArgs eventArgs)
    {
        // The installed flag is passed to Guard before the status is refreshed, because the status
        // getter treats null as still checking.
        Guard.IsNotNullInContext(_installerService.IsElletorRuntimeInstalled, "_installerService.IsElletorRuntimeInstalled");
        OnPropertyChanged(nameof(VrgRuntimeInstallationStatusOrVersion));
    }

    private void OnOpenXrInfoRecieved(object? sender, System.EventArgs eventArgs)
    {
        Guard.IsNotNullInContext(_installerService.IsElletorOpenXrDriverInstalled, "_installerService.IsElletorOpenXrDriverInstalled");
        OnPropertyChanged(nameof(OpenXrDriverInstallationStatusOrVersion));
        // The checkbox state follows the enabled flag the installer just reported, after the
        // status text is re-raised.
        IsOpenXrRuntimeEnabled = _installerService.IsElletorOpenXrDriverEnabled;
    }

    private void OnSteamVrInfoRecieved(object? sender, System.EventArgs eventArgs)
    {
        Guard.IsNotNullInContext(_installerService.IsSteamVrDriverInstalled, "_installerService.IsSteamVrDriverInstalled");
        OnPropertyChanged(nameof(SteamVrDriverInstallationStatusOrVersion));
        // The enabled flag reported by the installer becomes the driver toggle's state here.
        IsSteamVrDriverEnabled = _installerService.IsSteamVrDriverEnabled;
    }

    private void OnVrgServiceInfoRecieved(object? sender, System.EventArgs eventArgs)
    {
        Guard.IsNotNullInContext(_installerService.IsElletorServiceInstalled, "_installerService.IsElletorServiceInstalled");
        OnPropertyChanged(nameof(VrgServiceInstallationStatusOrVersion));
    }

    private void OnNavigate(string? navigationKey)
    {
        if (navigationKey == null)
        {
            return;
        }

        _navigationService.Navigate(navigationKey);
    }

    /// <summary>
    /// Example: isInstalled true with version "2.1" returns "2.1". If isInstalled is false, version
    /// is ignored and the not-installed text is returned.
    /// </summary>
    private string GetInstallationStatusOrVersion(bool? isInstalled, string? version)
    {
        if (isInstalled == null)
        {
            return TranslationManager.Instance.Translate("InstallationProgress_Checking");
        }

        if (isInstalled.Value)
        {
            return version;
        }
        else
        {
            return TranslationManager.Instance.Translate("InstallationProgress_NotInstalled");
        }
    }
}
