/*
 * Outcomes a wizard page reports: connection, install, skip or already-installed results.
 */
namespace VR.Tool.WpfApp.Enums;

public enum WizardPageResult
{
	Connected = 0,
	NotConnected = 1,
	Installed = 2,
	NotInstalled = 3,
	Skipped = 4,
	AlreadyInstalled = 5,
}
