/*
 * Installs Ultraleap asynchronously and reports its status, version, earlier install and whether
 * the headset has a Leap controller.
 */
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.Services;

public interface IUltraleapInstallationService
{
	Task InstallAsync();

	UltraleapInstallationStatusResult CheckInstallationStatus();

	bool WasUltraleapAlreadyInstalled();

	string GetUltraleapVersion();

	bool HeadsetHasLeapController();
}
