/*
 * View model behind the mixed reality general settings: it exposes the Mr registers, the two
 * camera module infos and the connection flag for binding, and it drives the mixed reality
 * service. Starting and stopping mixed reality, listing camera profiles and testing the streaming
 * connection all go through the system service and the device. Becoming visible or a change in
 * available cameras only asks the service to start loading profiles. Profiles is rebuilt only in
 * the handler for the service's MixedRealityProfilesChanged event. Several device, service and
 * register events are subscribed in the constructor and never detached here.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using Selvelix.Common;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.PopupWindows;
using IServiceProvider = System.IServiceProvider;

namespace VR.Tool.WpfApp.ViewModels;

public class MixedRealityGeneralSettingsViewModel : ViewModelBase
{
    private readonly IServiceProvider _serviceProvider;
    private readonly ITranslationProvider _translationProvider;
    private readonly IPopupWindowProvider _popupWindowProvider;
    private readonly IContext _context;
    private readonly ISystemService _systemService;
    private readonly EnumRegister<MixedRealityUpscalingAlgorithmType> _algorithm;
    private readonly IDoubleRegister _sharpness;
    /// <summary>
    /// Written from three places: by binding, by the service's running-status event, and by the
    /// status query after the device opens or closes. The toggle command reads it.
    /// </summary>
    private bool _isMixedRealityEnabled;
    private readonly IDevice _device;
    private bool _isVisible;

    public ObservableCollection<TextValueViewModel<int>> Profiles { get; } = new();

    public MixedRealityGeneralSettingsViewModel()
    {
    }

    public MixedRealityGeneralSettingsViewModel(IServiceProvider serviceProvider, ITranslationProvider translationProvider, IPopupWindowProvider popupWindowProvider, IContext context, IDevice device,
        ISystemService systemService, IRegisters registers, ILocalizedEnumViewModelFactory localizedEnumViewModelFactory, ICommandFactory commandFactory)
    {
        _serviceProvider = serviceProvider;
        _translationProvider = translationProvider;
        _popupWindowProvider = popupWindowProvider;
        _context = context;

        _device = device;
        _device.OpenedStateChanged += Device_OpenedStateChangedAsync;

        _systemService = systemService;
        _systemService.MixedRealityRunningStatusChanged += SystemService_MixedRealityRunningStatusChanged;
        _systemService.MixedRealityProfilesChanged += SystemService_MixedRealityProfileChanged;
        // The command calls OnToggleMixedRealityAsync, which acts on whatever
        // IsMixedRealityEnabled holds at that moment.
        ToggleMixedRealityCommand = commandFactory.CreateRuntimeRunningCommand(async _ => await OnToggleMixedRealityAsync());

        CameraProfileId = registers.Mr.CameraProfileId;
        Autostart = registers.Mr.Autostart;
        PhysicalVirtualMix = registers.Mr.Adjustment.PhysicalVirtualMix;
        LatencyCompensation = registers.Mr.Adjustment.LatencyCompensation;
        Blending = registers.Mr.Blending.Roundness;

        MrMasterModuleInfo = _device.MrMasterModuleInfo;
        MrSlaveModuleInfo = _device.MrSlaveModuleInfo;
        MrIsConnected = _device.MrIsConnected;
        _algorithm = registers.Mr.Exposure.Upscaling.Algorithm;
        _sharpness = registers.Mr.Exposure.Upscaling.Sharpness;
        Algorithm = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(_algorithm);
        // Sharpness visibility depends on the algorithm register, so each algorithm change
        // re-raises IsSharpnessVisible.
        _algorithm.RegisterWeakEventHandler(Algorithm_Changed);

        // LeftCameraPort and RightCameraPort are computed, so bindings only refresh when these
        // handlers raise their names.
        MrMasterModuleInfo.RegisterValuesChangedWeakEventHandler(MrMasterModuleInfoChangedEventHandler);
        MrSlaveModuleInfo.RegisterValuesChangedWeakEventHandler(MrSlaveModuleInfoChangedEventHandler);

        TestConnectionCommand = new RelayCommand(async p => { await OnTestConnectionAsync(); }, () => true);
        _device.AvailableMrCamerasChanged += Device_AvailableMrCamerasChanged;
    }

    public bool IsVisible
    {
        get => _isVisible;
        set
        {
            // The load starts on every set to true, even if the view was already visible, because
            // the check reads the field after the set and ignores whether it changed.
            SetProperty(ref _isVisible, value);
            if (_isVisible)
            {
                StartLoadingCameraProfilesForMixedReality();
            }
        }
    }

    public ICommand ToggleMixedRealityCommand { get; init; }

    public ICommand TestConnectionCommand { get; init; }

    public IIntegerRegister CameraProfileId { get; init; }

    public BoolRegister Autostart { get; init; }

    public IDoubleRegister PhysicalVirtualMix { get; init; }

    public IIntegerRegister LatencyCompensation { get; init; }

    public IDoubleRegister Blending { get; init; }
    public IDeviceValue<MrModuleInfo> MrMasterModuleInfo { get; }
    public IDeviceValue<MrModuleInfo> MrSlaveModuleInfo { get; }
    /// <summary>
    /// Null while the master module has no value, so the binding shows nothing rather than failing.
    /// </summary>
    public string LeftCameraPort => MrMasterModuleInfo.Value?.PortInfo;

    public string RightCameraPort => MrSlaveModuleInfo.Value?.PortInfo;
    public IDeviceValue<bool> MrIsConnected { get; }

    public bool IsMixedRealityEnabled
    {
        get => _isMixedRealityEnabled;
        set => SetProperty(ref _isMixedRealityEnabled, value);
    }

    public LocalizedEnumViewModel<MixedRealityUpscalingAlgorithmType> Algorithm { get; init; }

    public IDoubleRegister Sharpness => _sharpness;

    /// <summary>
    /// Sharpness applies to every algorithm except Disabled.
    /// </summary>
    public bool IsSharpnessVisible => _algorithm.Value != MixedRealityUpscalingAlgorithmType.Disabled;

    /// <summary>
    /// The test runs on the thread pool while a waiting popup is shown, and the popup is closed
    /// before the result dialog opens. ShowDialog blocks until the user closes the dialog. Only a
    /// confirmed dialog leads to a save prompt for the report text.
    /// </summary>
    private async Task OnTestConnectionAsync()
    {
        _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("MixedRealityGeneralSettingsTestStreamingConnection_WaitTitle"), true);

        var result = await Task.Run(() => _device.TestStreamingConnection());
        await _popupWindowProvider.CloseWaitingAsync();

        // ActivatorUtilities takes result as an explicit constructor argument and resolves the
        // other parameters from the service provider.
        var viewModel = ActivatorUtilities.CreateInstance<MixedRealityConnectionTestResultViewModel>(_serviceProvider, result);
        var window = new MixedRealityConnectionTestResultWindow(viewModel)
        {
            Owner = Application.Current.MainWindow,
            SizeToContent = SizeToContent.WidthAndHeight
        };
        window.ShowDialog();
        if (viewModel.Confirmed)
        {
            var sfd = new SaveFileDialog();
            sfd.Filter = "Text files (*.txt)|*.txt";
            // ShowDialog returns bool?, so a cancelled dialog (false) and null both skip the
            // write.
            if (sfd.ShowDialog() == true)
            {
                try
                {
                    File.WriteAllText(sfd.FileName, result.InfoString);
                }
                catch (Exception ex)
                {
                    _popupWindowProvider.ShowErrorAndWaitForClose(ex.Message);
                }
            }
        }
    }

    /// <summary>
    /// True starts and false stops, both for the currently selected CameraProfileId value.
    /// </summary>
    private async Task OnToggleMixedRealityAsync()
    {
        if (IsMixedRealityEnabled)
        {
            await _systemService.StartMixedRealityAsync(CameraProfileId.Value);
        }
        else
        {
            await _systemService.StopMixedRealityAsync(CameraProfileId.Value);
        }
    }

    /// <summary>
    /// Runs on both opening and closing, so the flag is re-queried from the service rather than
    /// taken from the device state.
    /// </summary>
    private async void Device_OpenedStateChangedAsync(object? sender, System.EventArgs e)
    {
        IsMixedRealityEnabled = await _systemService.GetMixedRealityStatusAsync();
    }

    private void SystemService_MixedRealityRunningStatusChanged(object? sender, RunningStatusEventArgs e)
    {
        IsMixedRealityEnabled = e.IsRunning;
    }

    private void MrSlaveModuleInfoChangedEventHandler(object? sender, System.EventArgs e)
    {
        OnPropertyChanged(nameof(RightCameraPort));
    }

    private void MrMasterModuleInfoChangedEventHandler(object? sender, System.EventArgs e)
    {
        OnPropertyChanged(nameof(LeftCameraPort));
    }

    private void SystemService_MixedRealityProfileChanged(object? sender, MixedRealityProfileChangedEventArgs e)
    {
        GetCameraProfilesForMixedReality();
    }

    private void Device_AvailableMrCamerasChanged(object? sender, System.EventArgs e)
    {
        StartLoadingCameraProfilesForMixedReality();
    }

    private void StartLoadingCameraProfilesForMixedReality()
    {
        _systemService.StartLoadingCameraProfilesForMixedReality();
    }

    /// <summary>
    /// Each profile's value is its index in the returned array, so CameraProfileId is matched by
    /// position. A profile of 1920x1080 at 60 fps whose Flags equals Foveated reads
    /// "1920x1080,60FPS[foveated]". The tag is added only when Flags equals Foveated exactly.
    /// </summary>
    private void GetCameraProfilesForMixedReality()
    {
        var mrProfiles = _systemService.GetStatusMrCameraProfiles();
        var profilesViewModel = new List<TextValueViewModel<int>>();
        for (int i = 0; i < mrProfiles.Length; i++)
        {
            var index = i;
            var profile = mrProfiles[i];
            var text =
                $"{profile.Width}x{profile.Height},{profile.Fps}FPS{(profile.Flags == CameraFlags.Foveated ? "[foveated]" : string.Empty)}";
            var vm = new TextValueViewModel<int>(text, index);
            profilesViewModel.Add(vm);
        }

        // The list is built first and then swapped in as one step through the context, so the
        // bound collection is changed inside a single Invoke call.
        _context.Invoke(() =>
        {
            Profiles.Clear();
            foreach (var viewModel in profilesViewModel)
            {
                Profiles.Add(viewModel);
            }

            // Raised after the items are replaced so the bound selection is matched again against
            // the new entries.
            OnPropertyChanged(nameof(CameraProfileId));
        });
    }

    private void Algorithm_Changed(object? sender, System.EventArgs e) => OnPropertyChanged(nameof(IsSharpnessVisible));
}
