/*
 * Reports hand-tracking status for a headset that must carry a Leap controller, and installs by
 * opening the portal's third-party download page instead of running a local installer.
 */
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Models;
using VR.Tool.WpfApp.Options;

namespace VR.Tool.WpfApp.Services;

public class UltraleapInstallationServiceElletor : UltraleapInstallationServiceBase
{
    private readonly IOptions<UrlOptions> _urlOptions;

    public UltraleapInstallationServiceElletor(
        ISystemRegistryService systemRegistryService,
        IDevice device,
        ILogger<UltraleapInstallationServiceElletor> logger,
        IOptions<UrlOptions> urlOptions) : base(systemRegistryService, device, logger)
    {
        _urlOptions = urlOptions;
    }

    public override UltraleapInstallationStatusResult CheckInstallationStatus()
    {
        // Without a Leap controller on the headset, no runtime version checks are made at all.
        if (!HeadsetHasLeapController())
        {
            return new UltraleapInstallationStatusResult(HandTrackingInstallationStatus.LeapNotDetected, false, false);
        }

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

        return IsJustLeap5Installed()
            ? new UltraleapInstallationStatusResult(HandTrackingInstallationStatus.Installed, true, false)
            : new UltraleapInstallationStatusResult(HandTrackingInstallationStatus.NotInstalled, false, true,
                false);
    }

    public override Task InstallAsync()
    {
        // The path is appended directly, so DraviRexPortalBaseUrl needs a trailing slash to form a
        // separate segment; UseShellExecute hands the URL to the system's default handler.
        var startInfo = new ProcessStartInfo($"{_urlOptions.Value.DraviRexPortalBaseUrl}downloads/third-party/")
        {
            UseShellExecute = true
        };
        Process.Start(startInfo);
        // Completes as soon as the page is launched; nothing waits for a download or install, so a
        // status check right after it will not see a new runtime.
        return Task.CompletedTask;
    }
}
