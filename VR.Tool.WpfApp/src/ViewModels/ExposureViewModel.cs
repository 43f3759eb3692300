/*
 * Exposes the mixed-reality exposure and white-balance registers of a device to the view, plus
 * three commands. The constructor copies register references from registers.Mr.Exposure into
 * get-only properties, so the view reads and writes those registers directly. Reset returns the
 * six numeric exposure values to their defaults. The two white-balance commands forward to the
 * system service.
 */
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Factories;
using VR.Tool.Core.Interfaces;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.Device;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.WpfApp.Models;
using Selvelix.WPF.Utils.ViewModels;
using Microsoft.Extensions.Options;

namespace VR.Tool.WpfApp.ViewModels;

public class ExposureViewModel : ViewModelBase
{
    private readonly ISystemService _systemService;
    /// <summary>
    /// Builds an instance with no service, registers or commands, so _systemService and every
    /// property stay null.
    /// </summary>
    public ExposureViewModel()
    {
        
    }
    public ExposureViewModel(IDevice device, IRegisters registers, ISystemService systemService, ILocalizedEnumViewModelFactory localizedEnumViewModelFactory, ICommandFactory commandFactory)
    {
        _systemService = systemService;
        IsMr3 = device.IsMr3;
        Reset = new RelayCommand(_ => OnReset());
        // The predicate lambda reads IsMr3.Value on every call instead of capturing it once, so it
        // follows the device value as it changes.
        DetectWhiteBalanceCommand = commandFactory.CreateRuntimeRunningCommand(_ => OnDetectWhiteBalance(), () => IsMr3.Value);
        RestoreWhiteBalanceCommand = commandFactory.CreateRuntimeRunningCommand(_ => OnRestoreWhiteBalance(), () => IsMr3.Value);
        
        AutoExposureSettings = registers.Mr.Exposure.AutoExposure.Enabled;
        ShutterSpeed = registers.Mr.Exposure.ShutterSpeed;
        Gain = registers.Mr.Exposure.Gain;
        GamaOffset = registers.Mr.Exposure.Gamma;
        Contrast = registers.Mr.Exposure.Contrast;
        ExposureCompensation = registers.Mr.Exposure.AutoExposure.EvCompensation;
        AdaptationSpeed = registers.Mr.Exposure.AutoExposure.Speed;
        // Only the white-balance profile enum register goes through the factory; the other
        // registers are exposed as they are.
        Profile = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(registers.Mr.Exposure.WhiteBalance.Profile);
        ColorTemperature = registers.Mr.Exposure.WhiteBalance.CustomTemperature;
    }

    public BoolRegister AutoExposureSettings { get; }
    public IDoubleRegister ShutterSpeed { get; }
    public IDoubleRegister Gain { get; }
    public IDoubleRegister GamaOffset { get; }
    public IDoubleRegister Contrast { get; }
    public IDoubleRegister ExposureCompensation { get; }
    public IDoubleRegister AdaptationSpeed { get; }
    public IIntegerRegister ColorTemperature { get; }
    public LocalizedEnumViewModel<MixedRealityProfileType> Profile { get; }
    public IDeviceValue<bool> IsMr3 { get; init; }
    public ICommand Reset { get; init; }
    public ICommand DetectWhiteBalanceCommand { get; init; }
    public ICommand RestoreWhiteBalanceCommand { get; init; }

    /// <summary>
    /// Resets only the six double registers. The auto-exposure switch, the white-balance profile
    /// and the colour temperature keep their current values.
    /// </summary>
    void OnReset()
    {
        ShutterSpeed.ResetToDefault();
        Gain.ResetToDefault();
        GamaOffset.ResetToDefault();
        Contrast.ResetToDefault();
        ExposureCompensation.ResetToDefault();
        AdaptationSpeed.ResetToDefault();
    }
    void OnDetectWhiteBalance() => _systemService.MrDetectWhiteBalance();
    void OnRestoreWhiteBalance() => _systemService.MrResetWhiteBalance();
}
