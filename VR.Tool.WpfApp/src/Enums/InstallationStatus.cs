/*
 * Install states of a component, from still checking through installed or unable to install.
 */
namespace VR.Tool.WpfApp.Enums;

public enum InstallationStatus
{
	Checking = 0,
	NotInstalled = 1,
	InProgress = 2,
	Installed = 3,
	CantInstall = 4,
}
