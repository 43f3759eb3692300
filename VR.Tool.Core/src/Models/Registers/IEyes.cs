/*
 * Eye register groups: IPD and eye tracking.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IEyes
{
    public IIpd Ipd { get; }
    public IEyeTracking EyeTracking { get; }
}

/// <summary>
/// Eye tracking registers: heatmap opacity, integer resolution and enum type, plus advanced
/// calibration and auto start flags.
/// </summary>
public interface IEyeTracking
{
    public IDoubleRegister HeatmapOpacity { get; }
    public IIntegerRegister HeatmapResolution { get; }
    public EnumRegister<HeatmapType> HeatmapType { get; }
    public BoolRegister IsAdvancedCalibrationEnabled { get; }
    public BoolRegister IsAutoStartEnabled { get; }
}
