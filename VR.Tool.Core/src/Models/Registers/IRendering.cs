/*
 * Collects rendering settings: image correction doubles, render quality, nested field-of-view
 * rendering and upscaling groups, a profile enum, integer field-of-view registers and lens offset
 * doubles.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IRendering
{
    IDoubleRegister BrightnessCorrection { get; }
    IDoubleRegister Contrast { get; }
    IDoubleRegister Gamma { get; }
    BoolRegister ColorCorrection { get; }
    IDoubleRegister RenderQuality { get; }
    IFovRendering FovRendering { get; }
    IUpscaling Upscaling { get; }
    EnumRegister<RenderingProfileType> Profile { get; }
    /// <summary>
    /// Field of view is held as three separate integer registers: one vertical and two horizontal,
    /// inner and peripheral.
    /// </summary>
    IIntegerRegister FieldOfViewVertical { get; }
    IIntegerRegister FieldOfViewHorizontalInner { get; }
    IIntegerRegister FieldOfViewHorizontalPeripheral { get; }
    IDoubleRegister EyeReliefOffset { get; }
    IDoubleRegister LensesCloserToCenterOffset { get; }
    IDoubleRegister LensesCloserToCenterLimit { get; }
    BoolRegister CantedRendering { get; }
}
