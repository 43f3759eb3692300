/*
 * Asks the user to confirm a firmware update, either standalone (new version against current) or
 * online.
 */
using VR.Tool.Core.Models;
using VR.Tool.Device.Models;

namespace VR.Tool.WpfApp.Services;

public interface IFirmwareWindowsService
{
	bool GetStandaloneFirmwareUpdateConfirmation(FirmwareVersion newFirmwareVersion, FirmwareVersion currentFirmwareVersion);

	bool GetOnlineFirmwareUpdateConfirmation(NewFirmwareInfo firmwareInfo);
}
