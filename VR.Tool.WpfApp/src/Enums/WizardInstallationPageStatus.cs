/*
 * Progress of one wizard install page: not seen, current, installed or skipped.
 */
namespace VR.Tool.WpfApp.Enums;

public enum WizardInstallationPageStatus
{
	NotSeen = 0,
	Actual = 1,
	Installed = 2,
	Skipped = 3,
}
