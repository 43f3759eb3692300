/*
 * Runs eye calibration through the system service. It chooses full eye-tracking calibration when
 * the advanced-calibration register is true and automatic IPD adjustment otherwise.
 */
using System;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;

namespace VR.Tool.Core.Services;

internal class EyeService : IEyeService
{
    private readonly BoolRegister _calibrationMode;

    private readonly ISystemService _systemService;

    public EyeService(IRegisters registers, ISystemService systemService)
	{
        // Only the register object is captured here, and its Value is consulted on each
        // CalibrateEyesAsync call.
        _calibrationMode = registers.Eyes.EyeTracking.IsAdvancedCalibrationEnabled;
        _systemService = systemService;
    }

	public async Task CalibrateEyesAsync()
    {
        if (_calibrationMode.Value)
        {
            await _systemService.RunEyeTrackingCalibrationAsync();
        }
        else
        {
            await _systemService.RunAutoIpdAsync();
        }
    }
}
