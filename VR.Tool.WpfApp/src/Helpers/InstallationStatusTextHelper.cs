/*
 * Maps installation and hand tracking statuses to display text through the shared
 * TranslationManager, with one resource key per value. Any value without an arm throws
 * InvalidOperationException. This includes InstallationStatus.CantInstall, which has no arm here.
 */
using Selvelix.WPF.Utils.Localization;

using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.Helpers;

public static class InstallationStatusTextHelper
{
    public static string GetInstallationStatusTextStatus(InstallationStatus installationStatus)
    {
        return installationStatus switch
        {
            InstallationStatus.Checking => TranslationManager.Instance.Translate("InstallationProgress_Checking"),
            InstallationStatus.InProgress => TranslationManager.Instance.Translate("InstallationProgress_InProgress"),
            InstallationStatus.NotInstalled => TranslationManager.Instance.Translate("InstallationProgress_NotInstalled"),
            InstallationStatus.Installed => TranslationManager.Instance.TranslationProvider.GetTranslation("InstallationProgress_Installed"),
            _ => throw new InvalidOperationException($"Unknown Tracking system type: {installationStatus}."),
        };
    }

    public static string GetHandTrackingInstallationStatusTextStatus(HandTrackingInstallationStatus handTrackingInstallationStatus)
    {
        // Six hand tracking statuses have text; any other value throws.
        return handTrackingInstallationStatus switch
        {
            HandTrackingInstallationStatus.NotInstalled => TranslationManager.Instance.Translate("WizardHandTracking_NotInstalled"),
            HandTrackingInstallationStatus.Installed => TranslationManager.Instance.Translate("WizardHandTracking_Installed"),
            HandTrackingInstallationStatus.LeapNotDetected => TranslationManager.Instance.Translate("WizardHandTracking_LeapNotDetected"),
            HandTrackingInstallationStatus.Version4DetectedVersion5NotDetected => TranslationManager.Instance.Translate("WizardHandTracking_Version4Detected"),
            HandTrackingInstallationStatus.Version4DetectedVersion5Detected => TranslationManager.Instance.Translate("WizardHandTracking_Version4Detected"),
            HandTrackingInstallationStatus.InProgress => TranslationManager.Instance.Translate("WizardHandTracking_InProgress"),
            _ => throw new InvalidOperationException($"Unknown HandTrackingInstallationStatus: {handTrackingInstallationStatus}."),
        };
    }
}
