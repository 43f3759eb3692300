/*
 * Exposes the headset's rendering registers to the advanced settings view, together with the debug
 * register that the view shows as ForceHdcp. Two commands each restore a group of registers to
 * their defaults: the three field-of-view values, or the three lens-correction values. A weak
 * subscription to the profile register raises a change for IsPredefinedProfileSelected whenever
 * the profile changes. That lets the view switch controls on the profile without this view model
 * polling it.
 */
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Models.Registers;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.ViewModels;

/// <summary>
/// Pairs an enum value with its display text, and GetOrigin returns the record itself. Being a
/// record, two instances are equal when Key and Localization match.
/// </summary>
public record LocalizedEnum<TEnum>(TEnum Key, string Localization) : LocalizedEnumBase(Localization)
    where TEnum : struct, Enum
{
    public override LocalizedEnumBase GetOrigin() => this;
}

public class AdvancedSettingsViewModel : ViewModelBase
{
    
    private EnumRegister<RenderingProfileType>? _renderingProfileType;
    private IIntegerRegister? _fieldOfViewVertical;
    private IIntegerRegister? _fieldOfViewHorizontalInner;
    private IIntegerRegister? _fieldOfViewHorizontalPeripheral;
    private IDoubleRegister? _eyeReliefOffset;
    private IDoubleRegister? _lensesCloserToCenterOffset;
    private IDoubleRegister? _lensesCloserToCenterLimit;
    private BoolRegister? _cantedRendering;
    private BoolRegister? _forceHdcp;
    private ICommand? _resetFovCommand;
    private ICommand? _resetCorrectionCommand;
    
    /// <summary>
    /// Leaves every register and command null. Bindings then get null, and neither
    /// IsPredefinedProfileSelected nor the reset methods work on an instance built this way.
    /// </summary>
    public AdvancedSettingsViewModel()
    {
        _resetCorrectionCommand = null;
        _resetFovCommand = null;
        _renderingProfileType = null;
        _fieldOfViewVertical = null;
        _fieldOfViewHorizontalInner = null;
        _fieldOfViewHorizontalPeripheral = null;
        _eyeReliefOffset = null;
        _lensesCloserToCenterOffset = null;
        _lensesCloserToCenterLimit = null;
        _cantedRendering = null;
        _forceHdcp = null;
    }

    public AdvancedSettingsViewModel(IRegisters registers)
    {
        _renderingProfileType = registers.Rendering.Profile;
        // Weak subscription, so the register does not keep this view model alive through the
        // handler.
        _renderingProfileType.RegisterWeakEventHandler(RenderingProfileType_Changed);
        _fieldOfViewVertical = registers.Rendering.FieldOfViewVertical;
        _fieldOfViewHorizontalInner = registers.Rendering.FieldOfViewHorizontalInner;
        _fieldOfViewHorizontalPeripheral = registers.Rendering.FieldOfViewHorizontalPeripheral;
        _eyeReliefOffset = registers.Rendering.EyeReliefOffset;
        _lensesCloserToCenterOffset = registers.Rendering.LensesCloserToCenterOffset;
        _lensesCloserToCenterLimit = registers.Rendering.LensesCloserToCenterLimit;
        _cantedRendering = registers.Rendering.CantedRendering;
        // ForceHdcp is backed by the debug register InitGfxHotfix, not by a rendering register.
        _forceHdcp = registers.Debug.InitGfxHotfix;
        // The parameter is ignored and canExecute always returns true, so both reset buttons stay
        // enabled.
        _resetFovCommand = new RelayCommand(p => OnResetFov(), () => true);
        _resetCorrectionCommand = new RelayCommand(p => OnResetCorrection(), () => true);
    }

    public EnumRegister<RenderingProfileType>? RenderingProfileType => _renderingProfileType;
    public IIntegerRegister? FieldOfViewVertical => _fieldOfViewVertical;
    public IIntegerRegister? FieldOfViewHorizontalInner => _fieldOfViewHorizontalInner;
    public IIntegerRegister? FieldOfViewHorizontalPeripheral => _fieldOfViewHorizontalPeripheral;
    public IDoubleRegister? EyeReliefOffset => _eyeReliefOffset;
    public IDoubleRegister? LensesCloserToCenterOffset => _lensesCloserToCenterOffset;
    public IDoubleRegister? LensesCloserToCenterLimit => _lensesCloserToCenterLimit;
    public BoolRegister? CantedRendering => _cantedRendering;
    public BoolRegister? ForceHdcp => _forceHdcp;
    public ICommand? ResetFovCommand => _resetFovCommand;
    public ICommand? ResetCorrectionCommand => _resetCorrectionCommand;
    /// <summary>
    /// The null-forgiving read relies on the register constructor having run. The result is true
    /// only for the Predefined profile.
    /// </summary>
    public bool IsPredefinedProfileSelected => _renderingProfileType!.Value == Core.Enums.RenderingProfileType.Predefined;
    
    private void OnResetFov() => ResetFov();
    private void OnResetCorrection() => ResetCorrection();

    private void RenderingProfileType_Changed(object? sender, EventArgs e)
    {
        // This property has no setter to raise its own change, so the profile handler raises it.
        OnPropertyChanged(nameof(IsPredefinedProfileSelected));
    }
    
    /// <summary>
    /// Each of the three field-of-view registers returns to its own default. The correction
    /// registers stay as they are.
    /// </summary>
    private void ResetFov()
    {
        _fieldOfViewVertical!.ResetToDefault();
        _fieldOfViewHorizontalInner!.ResetToDefault();
        _fieldOfViewHorizontalPeripheral!.ResetToDefault();
    }

    private void ResetCorrection()
    {
        _eyeReliefOffset!.ResetToDefault();
        _lensesCloserToCenterOffset!.ResetToDefault();
        _lensesCloserToCenterLimit!.ResetToDefault();
    }
}
