/*
 * Backs the hands settings tab. It mirrors hand-tracking status and overlay visibility from the
 * system service, and keeps a headset/controllers flag in step with the HandTrackingMode register.
 * Status and overlay state are fetched when the device opens and reset when it closes. Tab
 * enablement is set on open, and later service events update single properties. The toggle
 * commands write the current bound property value to the register or the service.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services;
using VR.Tool.Device;
using VR.Tool.Device.EventArguments;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Factories;

namespace VR.Tool.WpfApp.ViewModels;

public class HandsSettingsViewModel : Selvelix.WPF.Utils.ViewModels.ViewModelBase, IDisablesTab
{
    private readonly ISystemService _systemService;
    private readonly VR.Tool.Core.Interfaces.IDevice _device;
    private bool _isHandsOverlayShown;
    private bool _isTrackingModeHeadsetEnabled;
    private string? _handsTrackingStatus;
    private bool _isTabEnalbed;

    public HandsSettingsViewModel(VR.Tool.Core.Interfaces.IDevice device, IRegisters registers, ISystemService systemService, ICommandFactory commandFactory)
    {
        _device = device;
        _device.OpenedStateChanged += Device_OpenedStateChangedAsync;
        _systemService = systemService;
        _systemService.HandsTrackingStatusChanged += SystemService_HandsTrackingStatusChanged;
        _systemService.HandsOverlayEnabledChanged += SystemService_HandsOverlayEnabledChanged;
        ToggleHandsOverlayCommand = commandFactory.CreateRuntimeRunningCommand(_ => OnToggleHandsOverlay());
        ToggleTrackingModeCommand = new RelayCommand(_ => OnToggleTrackingMode());

        HandTrackingMode = registers.Hands.HandTrackingMode;
        // The flag is computed from the register right after subscribing, so it starts matching
        // the stored mode.
        HandTrackingMode.RegisterWeakEventHandler(OnHandTrackingModeChanged);
        _isTrackingModeHeadsetEnabled = HandTrackingMode.Value == VR.Tool.Core.Enums.HandTrackingMode.Headset;
    }
    /// <summary>
    /// Leaves commands, register, device and service null. Members that use them fail on an
    /// instance built this way.
    /// </summary>
    [SuppressMessage(category: "Reliability", checkId: "CA2214:Do not call overridable methods in constructors", Justification = "Designer-only constructor")]
    internal HandsSettingsViewModel()
    {
        ToggleTrackingModeCommand = null!;
        ToggleHandsOverlayCommand = null!;
        HandTrackingMode = null!;
        _device = null!;
        _systemService = null!;
    }
    public ICommand ToggleTrackingModeCommand { get; init; }

    public ICommand ToggleHandsOverlayCommand { get; init; }

    public bool IsTrackingModeHeadsetEnabled
    {
        get => _isTrackingModeHeadsetEnabled;
        set => SetProperty(ref _isTrackingModeHeadsetEnabled, value);
    }

    public string? HandsTrackingStatus
    {
        get => _handsTrackingStatus;
        set => SetProperty(ref _handsTrackingStatus, value);
    }

    public bool IsHandsOverlayShown
    {
        get => _isHandsOverlayShown;
        set => SetProperty(ref _isHandsOverlayShown, value);
    }

    public bool IsTabEnabled
    {
        get => _isTabEnalbed;
        set => SetProperty(ref _isTabEnalbed, value);
    }

    /// <summary>
    /// Both OnToggleTrackingMode and OnHandTrackingModeChanged read this register, and only
    /// OnToggleTrackingMode writes it.
    /// </summary>
    private EnumRegister<HandTrackingMode> HandTrackingMode { get; }

    private void OnHandTrackingModeChanged(object? sender, EventArgs e)
    {
        IsTrackingModeHeadsetEnabled = HandTrackingMode.Value == VR.Tool.Core.Enums.HandTrackingMode.Headset;
    }

    private void OnToggleTrackingMode()
    {
        // True maps to Headset and false maps to Controllers. If the register raises its change
        // event, OnHandTrackingModeChanged recomputes the flag from the stored value.
        HandTrackingMode.Value = IsTrackingModeHeadsetEnabled switch
        {
            true => VR.Tool.Core.Enums.HandTrackingMode.Headset,
            _ => VR.Tool.Core.Enums.HandTrackingMode.Controllers,
        };
    }

    private void OnToggleHandsOverlay()
    {
        // Sends the bound IsHandsOverlayShown value as it is, rather than flipping it here.
        _systemService.HandsShowOverlay(IsHandsOverlayShown);
    }

    /// <summary>
    /// The tracking status is awaited first, and the overlay state is then read synchronously. On
    /// close, both are reset to null and false.
    /// </summary>
    private async void Device_OpenedStateChangedAsync(object? sender, EventArgs e)
    {
        if (_device.IsOpened)
        {
            HandsTrackingStatus = await _systemService.GetStatusHandsTrackingStatusAsync();
            IsHandsOverlayShown = _systemService.GetStatusHandsShowOverlay();
            // The tab is enabled for every device type except OverlayXRS and VR2. For example, a
            // VR2 device gives false.
            IsTabEnabled = _device.DeviceType.Value is not (DeviceType.OverlayXRS or DeviceType.VR2);
        }
        else
        {
            HandsTrackingStatus = null;
            IsHandsOverlayShown = false;
        }
    }

    private void SystemService_HandsTrackingStatusChanged(object? sender, HandsTrackingStatusEventArgs e)
    {
        // Keeps the status current between open events without querying the service again.
        HandsTrackingStatus = e.Status;
    }

    private void SystemService_HandsOverlayEnabledChanged(object? sender, IsEnabledEventArgs e)
    {
        IsHandsOverlayShown = e.IsEnabled;
    }
}
