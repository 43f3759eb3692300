/*
 * Checks and installs the Ultraleap hand-tracking runtime from an installer and license file
 * shipped in an Ultraleap folder beside the executable. CheckInstallationStatus relies on the base
 * class's Leap 4 and Leap 5 detection, and for a lone Leap 5 also needs the installed runtime
 * version to equal the bundled installer's version and the license file to be present.
 * InstallAsync asks for license agreement, copies the license into the fixed ProgramData path,
 * then runs the installer silently and waits for it to exit.
 */
using System.Diagnostics;
using System.IO;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.Common.Helpers;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Exceptions;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.Services;

public class UltraleapInstallationServiceDorranix : UltraleapInstallationServiceBase
{
    private const string _licenseFileName = "LICENSE-KEY-PLACEHOLDER.lic";

    /// <summary>
    /// Fixed machine-wide location: HasLicenseFile checks only this path, and CopyLicenseFile
    /// writes to it.
    /// </summary>
    private const string _licenseFileDestinationPath =
        @"C:\ProgramData\Ultraleap\HandTracker\LICENSE-KEY-PLACEHOLDER.lic";

    private readonly string _licenseFileSourcePath =
        PathHelper.CreateAbsolutePathInExecutableDirectory(@".\Ultraleap\" + _licenseFileName);

    private readonly string _ultraleapInstallerPath =
        PathHelper.CreateAbsolutePathInExecutableDirectory(@".\Ultraleap\ultraleap-hand-tracking.exe");

    private readonly ISystemRegistryService _systemRegistryService;
    private readonly IPopupWindowProvider _popupWindowProvider;

    public UltraleapInstallationServiceDorranix(
        ISystemRegistryService systemRegistryService,
        IDevice device,
        ILogger<UltraleapInstallationServiceDorranix> logger,
        IPopupWindowProvider popupWindowProvider
    ) : base(systemRegistryService, device, logger)
    {
        _systemRegistryService = systemRegistryService;
        _popupWindowProvider = popupWindowProvider;
    }

    public override UltraleapInstallationStatusResult CheckInstallationStatus()
    {
        // Order matters: a lone Leap 4 and a Leap 4 plus Leap 5 pair are reported first, so
        // neither case reaches the version or license tests.
        if (IsJustLeap4Installed())
        {
            return new UltraleapInstallationStatusResult(
                HandTrackingInstallationStatus.Version4DetectedVersion5NotDetected, false, false, false);
        }

        if (AreBothLeap4AndLeap5Installed())
        {
            return new UltraleapInstallationStatusResult(HandTrackingInstallationStatus.Version4DetectedVersion5Detected,
                false, false, false);
        }

        if (IsJustLeap5Installed())
        {
            // IsUltraleapUpdated can throw, so a missing bundled installer or an unparsable
            // version leaves CheckInstallationStatus as an exception rather than a status.
            if (IsUltraleapUpdated() && HasLicenseFile())
            {
                return new UltraleapInstallationStatusResult(HandTrackingInstallationStatus.Installed, true, false);
            }

            return new UltraleapInstallationStatusResult(HandTrackingInstallationStatus.NotInstalled, false, true);
        }

        return new UltraleapInstallationStatusResult(HandTrackingInstallationStatus.NotInstalled, false, true,
            false);
    }

    public override async Task InstallAsync()
    {
        // Declining the license returns before anything is copied or run.
        var agreedToLicenseTerms = _popupWindowProvider.ShowLicenseAndGetAgreement(
            TranslationManager.Instance.Translate("WizardHandTracking_UltralepLicenseAgreement"),
            TranslationManager.Instance.Translate("WizardHandTracking_FullUltralepLicenseAgreement"),
            PopupButtonType.Close,
            PopupButtonType.AcceptLicense);

        if (!agreedToLicenseTerms)
        {
            return;
        }

        // The license is copied before the installer is started, so it is in place even if the
        // installer never starts.
        CopyLicenseFile();

        var startInfo = new ProcessStartInfo(_ultraleapInstallerPath)
        {
            Arguments = "/VERYSILENT",
            UseShellExecute = true
        };

        // If Process.Start returns null, the method returns without waiting.
        var process = Process.Start(startInfo);

        if (process == null)
        {
            return;
        }

        await process.WaitForExitAsync();
    }

    private bool HasLicenseFile()
    {
        return File.Exists(_licenseFileDestinationPath);
    }

    private bool IsUltraleapUpdated()
    {
        if (!File.Exists(_ultraleapInstallerPath))
        {
            throw new UnableToDeterminateUltraleapVersionException(
                "Installer file was not present at expected path!");
        }

        var installerVersion = FileHelpers.GetProductVersion(_ultraleapInstallerPath);
        var ultraleapVersion = GetUltraleapVersion();

        var isInstallerVersionValid = TryGetSemanticVersion(
            Guard.IsNotNullInContext(installerVersion, nameof(installerVersion)),
            out var semanticInstallerVersion);
        var isUltraleapVersionValid = TryGetSemanticVersion(
            Guard.IsNotNullInContext(ultraleapVersion, nameof(ultraleapVersion)),
            out var semanticUltraleapVersion);

        if (!isInstallerVersionValid)
        {
            throw new UnableToDeterminateUltraleapVersionException($"Installer version: {installerVersion} is not valid semantic version!");
        }

        if (!isUltraleapVersionValid)
        {
            throw new UnableToDeterminateUltraleapVersionException($"Ultraleap runtime version: {ultraleapVersion} is not valid semantic version!");
        }

        // String equality of the trimmed versions: a runtime older or newer than the bundled
        // installer both count as not updated.
        return semanticInstallerVersion == semanticUltraleapVersion;
    }
    
    private bool TryGetSemanticVersion(string version, out string semanticVersion)
    {
        var numberOfDots = version.Count(c => c == '.');

        if (numberOfDots < 3)
        {
            semanticVersion = string.Empty;
            return false;
        }

        var indexOfNthDot = version.NthIndexOf(".", 3);

        semanticVersion = version[..indexOfNthDot];
        return true;
    }

    private void CopyLicenseFile()
    {
        var directoryPath = Path.GetDirectoryName(_licenseFileDestinationPath);

        if (!Directory.Exists(directoryPath))
        {
            Directory.CreateDirectory(directoryPath);
        }

        // Overwrite is true, so running the install again replaces an existing license file.
        File.Copy(_licenseFileSourcePath, _licenseFileDestinationPath, true);
    }
}
