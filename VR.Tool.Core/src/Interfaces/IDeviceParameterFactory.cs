/*
 * Creates the writable parameters IDevice exposes, one method per property; the LCD resolution
 * parameter also carries its supported values.
 */
using System.Drawing;
using VR.Tool.Device.Models;

namespace VR.Tool.Core.Interfaces;

public interface IDeviceParameterFactory
{
    public IDeviceParameterWithSupportedValues<string> CreateLcdResolution();
    public IDeviceParameter<bool> CreateIsTePwmAllowed();
    public IDeviceParameter<int> CreateLcdBrightness();
    public IDeviceParameter<bool> CreateIsScreensaverEnabled();
    public IDeviceParameter<bool> CreateIsSoundEnabled();
    public IDeviceParameter<bool> CreateIsImuEnabled();
    public IDeviceParameter<bool> CreateBiasCompensation();
    public IDeviceParameter<double> CreateImuDeadzone();
    public IDeviceParameter<bool> CreateIsLedLogoEnabled();
    public IDeviceParameter<Color> CreateLedLogoColor();
    public IDeviceParameter<bool> CreateIsAnxPowerOn();
    public IDeviceParameter<bool> CreateIsAnxHpdOn();
    /// <summary>
    /// Returns the combined IR parameter and the left and right uint parameters from a single call.
    /// </summary>
    public (IDeviceParameter<IrBrightness> irBrightness, IDeviceParameter<uint> irBrightnessLeft, IDeviceParameter<uint> irBrightnessRight) CreateIrBrightness();
}
