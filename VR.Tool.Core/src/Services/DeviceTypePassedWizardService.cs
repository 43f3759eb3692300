/*
 * Records in the persisted application settings which device types have passed the wizard, storing
 * each one as its enum name in the ConnectedDevices string collection, and answers whether any
 * type or one given type was recorded.
 */
using System.Linq;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Properties;

namespace VR.Tool.Core.Services;

using Settings = Properties.Settings;

internal class DeviceTypePassedWizardService : IDeviceTypePassedWizardService
{
	public void SetDeviceTypePassedWizard(DeviceType deviceType)
	{
		// The collection is created on first use so that the membership check and Add below never
		// see null.
		if (Settings.Default.ConnectedDevices == null)
		{
			Settings.Default.ConnectedDevices = new();
		}

		// A type that is already recorded returns early, which avoids both a duplicate entry and a
		// needless Save.
		if (Settings.Default.ConnectedDevices.Cast<string>().Any(d => deviceType.ToString() == d))
		{
			return;
		}

        Settings.Default.ConnectedDevices.Add(deviceType.ToString());
        Settings.Default.Save();
    }

	public bool WasDeviceAlreadyConnected()
	{
		// True when any device type at all has been recorded, and false when the collection is
		// null or empty.
		return Settings.Default.ConnectedDevices is not null && Settings.Default.ConnectedDevices.Cast<string>().Any();
	}

    public bool WasDeviceAlreadyConnected(DeviceType deviceType)
    {
        return Settings.Default.ConnectedDevices is not null && Settings.Default.ConnectedDevices.Cast<string>().Any(d => deviceType.ToString() == d);
    }
}
