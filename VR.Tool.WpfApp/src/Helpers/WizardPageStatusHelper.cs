/*
 * Translates installation states into wizard page states, and folds hand tracking states into the
 * general installation status. Each switch throws InvalidOperationException for any value it does
 * not list.
 */
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.Helpers;

public static class WizardPageStatusHelper
{
    public static WizardInstallationPageStatus GetDriverPageStatus(InstallationStatus installationStatus)
    {
        // Checking and InProgress both map to Actual, NotInstalled maps to Skipped, and
        // CantInstall maps to NotSeen.
        return installationStatus switch
        {
            InstallationStatus.Checking => WizardInstallationPageStatus.Actual,
            InstallationStatus.NotInstalled => WizardInstallationPageStatus.Skipped,
            InstallationStatus.InProgress => WizardInstallationPageStatus.Actual,
            InstallationStatus.Installed => WizardInstallationPageStatus.Installed,
            InstallationStatus.CantInstall => WizardInstallationPageStatus.NotSeen,
            _ => throw new InvalidOperationException($"{installationStatus} is invalid"),
        };
    }

    public static WizardInstallationPageStatus GetDriverPageStatus(HandTrackingInstallationStatus installationStatus)
    {
        // HandTrackingInstallationStatus.InProgress has no arm here and throws, although
        // InstallationStatusTextHelper gives it text.
        return installationStatus switch
        {
            HandTrackingInstallationStatus.Installed => WizardInstallationPageStatus.Installed,
            HandTrackingInstallationStatus.NotInstalled => WizardInstallationPageStatus.Skipped,
            HandTrackingInstallationStatus.LeapNotDetected => WizardInstallationPageStatus.Skipped,
            HandTrackingInstallationStatus.Version4DetectedVersion5NotDetected => WizardInstallationPageStatus.Installed,
            HandTrackingInstallationStatus.Version4DetectedVersion5Detected => WizardInstallationPageStatus.Installed,
            _ => throw new InvalidOperationException($"{installationStatus} is invalid"),
        };
    }

    public static InstallationStatus GetInstallationStatus(HandTrackingInstallationStatus handTrackingInstallationStatus)
    {
        // LeapNotDetected and both version 4 states collapse into CantInstall, and InProgress
        // throws here as well.
        return handTrackingInstallationStatus switch
        {
            HandTrackingInstallationStatus.Installed => InstallationStatus.Installed,
            HandTrackingInstallationStatus.NotInstalled => InstallationStatus.NotInstalled,
            HandTrackingInstallationStatus.LeapNotDetected => InstallationStatus.CantInstall,
            HandTrackingInstallationStatus.Version4DetectedVersion5NotDetected => InstallationStatus.CantInstall,
            HandTrackingInstallationStatus.Version4DetectedVersion5Detected => InstallationStatus.CantInstall,
            _ => throw new InvalidOperationException($"{handTrackingInstallationStatus} is invalid"),
        };
    }

}
