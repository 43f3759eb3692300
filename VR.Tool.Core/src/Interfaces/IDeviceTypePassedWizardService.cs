/*
 * Records device types that passed the wizard; one check overload takes no type.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Interfaces;

public interface IDeviceTypePassedWizardService
{
    bool WasDeviceAlreadyConnected();
    bool WasDeviceAlreadyConnected(DeviceType deviceType);
    void SetDeviceTypePassedWizard(DeviceType deviceType);
}
