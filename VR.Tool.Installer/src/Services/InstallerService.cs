/*
 * Keeps a cached view of runtime, driver and service state by delegating to four injected
 * installers and translating their status results into nullable flags and version strings. The
 * runtime, OpenXR, SteamVR and service methods write their properties first and then raise the
 * matching event, so subscribers read values that are already updated. Hand-tracking and
 * tracking-system operations are simulated with delays. Tracking-system state lives only in an
 * in-memory dictionary whose five entries all start false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Selvelix.Common;
using VR.Tool.Installer.Enums;
using VR.Tool.Installer.Exceptions;
using VR.Tool.Installer.Interfaces;

namespace VR.Tool.Installer.Services;

public class InstallerService : IInstallerService
{
    private readonly IRuntimeInstaller _runtimeInstaller;
    private readonly IOpenXRInstaller _openXrInstaller;
    private readonly ISteamVRInstaller _steamVrInstaller;
    private readonly IElletorServiceInstaller _elletorServiceInstaller;

    /// <summary>
    /// Fixed set of known tracking systems. IsTrackingSystemInstalled throws for any type that is
    /// not a key here.
    /// </summary>
    private Dictionary<TrackingSystemType, bool>
        _trackingSystemInstalledInformations = new()
        {
            { TrackingSystemType.Art, false }, { TrackingSystemType.Vicon, false },
            { TrackingSystemType.Optitrack, false }, { TrackingSystemType.Polhemus, false },
            { TrackingSystemType.SteamVR, false }
        };

    public InstallerService(
        IRuntimeInstaller runtimeInstaller,
        IOpenXRInstaller openXRInstaller,
        ISteamVRInstaller steamVRInstaller,
        IElletorServiceInstaller elletorServiceInstaller)
    {
        _runtimeInstaller = runtimeInstaller;
        _openXrInstaller = openXRInstaller;
        _steamVrInstaller = steamVRInstaller;
        _elletorServiceInstaller = elletorServiceInstaller;
    }

    public event EventHandler ElletorRuntimeInfoRecieved;
    public event EventHandler OpenXrInfoRecieved;
    public event EventHandler SteamVrInfoRecieved;
    public event EventHandler ElletorServiceInfoRecieved;
    public event Action HandTrackingInfoRecieved;

    /// <summary>
    /// The nullable flags below stay null until a method assigns them, so null can be read as not
    /// yet known rather than false.
    /// </summary>
    public bool? IsElletorRuntimeInstalled { get; private set; }

    public bool? IsHandTrackingInstalled { get; private set; }

    public bool? IsElletorOpenXrDriverInstalled { get; private set; }

    public bool? IsSteamVrDriverInstalled { get; private set; }

    public bool? IsElletorServiceInstalled { get; private set; }

    /// <summary>
    /// Raw status from the last service query or install, kept alongside the boolean so that
    /// non-Success outcomes can be told apart.
    /// </summary>
    public ElletorInstallationStatus? ElletorServiceInstallationStatus { get; private set; }

    public bool? IsElletorOpenXrDriverEnabled { get; private set; }

    public bool? IsSteamVrDriverEnabled { get; private set; }

    public string RuntimeVersion { get; private set; }

    public string OpenXrDriverVersion { get; private set; }

    public string SteamDriverVersion { get; private set; }

    public string ElletorServiceVersion { get; private set; }

    /// <summary>
    /// For a type absent from the dictionary this throws InvalidOperationException instead of
    /// returning false.
    /// </summary>
    public bool IsTrackingSystemInstalled(TrackingSystemType trackingSystemType)
    {
        if (!_trackingSystemInstalledInformations.ContainsKey(trackingSystemType))
        {
            throw new InvalidOperationException($"Unknown tracking system type: {trackingSystemType}.");
        }

        return _trackingSystemInstalledInformations[trackingSystemType];
    }

    /// <summary>
    /// Becomes true once InstallTrackingSystemAsync has completed for any type; nothing in this
    /// class sets an entry back to false.
    /// </summary>
    public bool IsAnyTrackingSystemInstalled()
    {
        return _trackingSystemInstalledInformations.Any(trackingSystem => trackingSystem.Value);
    }

    /// <summary>
    /// Awaits the five checks one after another, not concurrently, so events fire in the order
    /// runtime, OpenXR, SteamVR, service, hand tracking; an exception in one check skips the rest.
    /// </summary>
    public async Task CheckDriversStatusesAsync()
    {
        await CheckElletorRuntimeStatusAsync();
        await CheckOpenXrStatusAsync();
        await CheckSteamVrStatusAsync();
        await CheckElletorServiceStatusAsync();
        await CheckHandTrackingStatusAsync();
    }

    /// <summary>
    /// The update's own result is discarded; installed state and version come only from the status
    /// query that follows it.
    /// </summary>
    public async Task InstallElletorRuntimeAsync()
    {
        await _runtimeInstaller.UpdateAsync();
        var runtimeInstallationStatus = await _runtimeInstaller.QueryStatusAsync();

        IsElletorRuntimeInstalled = runtimeInstallationStatus.Status == ElletorInstallationStatus.Success;
        Guard.IsNotNullInContext(IsElletorRuntimeInstalled, nameof(IsElletorRuntimeInstalled));

        // The version is kept only on Success, so a failed install clears any version from an
        // earlier check.
        if (IsElletorRuntimeInstalled.Value)
        {
            RuntimeVersion = runtimeInstallationStatus.Version;
        }
        else
        {
            RuntimeVersion = null;
        }

        ElletorRuntimeInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task UninstallElletorRuntimeAsync()
    {
        var runtimeNotInstalledStatus = await _runtimeInstaller.UninstallAsync();

        // The version is cleared only when the uninstaller reports not installed; if it still
        // reports installed, the previous version stays.
        IsElletorRuntimeInstalled = runtimeNotInstalledStatus.IsInstalled;
        if (!IsElletorRuntimeInstalled.Value)
        {
            RuntimeVersion = null;
        }

        ElletorRuntimeInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task CheckElletorRuntimeStatusAsync()
    {
        var runtimeInstallationStatus = await _runtimeInstaller.QueryStatusAsync();

        // Same mapping as the install path without the update step: Success means installed, and
        // any other status clears the version.
        IsElletorRuntimeInstalled = runtimeInstallationStatus.Status == ElletorInstallationStatus.Success;
        Guard.IsNotNullInContext(IsElletorRuntimeInstalled, nameof(IsElletorRuntimeInstalled));

        if (IsElletorRuntimeInstalled.Value)
        {
            RuntimeVersion = runtimeInstallationStatus.Version;
        }
        else
        {
            RuntimeVersion = null;
        }

        ElletorRuntimeInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task InstallOpenXrDriverAsync()
    {
        // The installed flag comes from the update result, but the enabled state and the version
        // need a follow-up query, because InstalledStatus carries no enabled flag.
        var openXrInstalledStatus = await _openXrInstaller.UpdateAsync();

        IsElletorOpenXrDriverInstalled = openXrInstalledStatus.IsInstalled;

        if (IsElletorOpenXrDriverInstalled.Value)
        {
            var openXrEnableStatus = await _openXrInstaller.QueryStatusAsync();

            IsElletorOpenXrDriverEnabled = openXrEnableStatus.Status == ElletorInstallationStatus.OpenXrEnabled;
            OpenXrDriverVersion = openXrEnableStatus.Version;
        }
        else
        {
            // When not installed, IsElletorOpenXrDriverEnabled keeps its previous value; only the
            // version is cleared.
            OpenXrDriverVersion = null;
        }

        OpenXrInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task UninstallOpenXrDriverAsync()
    {
        var openXrNotInstalledStatus = await _openXrInstaller.UninstallAsync();

        IsElletorOpenXrDriverInstalled = openXrNotInstalledStatus.IsInstalled;
        if (!IsElletorOpenXrDriverInstalled.Value)
        {
            OpenXrDriverVersion = null;
        }

        OpenXrInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task EnableOpenXrDriverAsync()
    {
        // The returned IsEnabled is stored rather than assuming success, so an enable that did not
        // take effect leaves the flag false.
        var openXrEnabledStatus = await _openXrInstaller.EnableAsync(true);

        IsElletorOpenXrDriverEnabled = openXrEnabledStatus.IsEnabled;

        OpenXrInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task DisableOpenXrDriverAsync()
    {
        var openXrDisabledStatus = await _openXrInstaller.EnableAsync(false);

        IsElletorOpenXrDriverEnabled = openXrDisabledStatus.IsEnabled;

        OpenXrInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task CheckOpenXrStatusAsync()
    {
        var openXrInstallationStatus = await _openXrInstaller.QueryStatusAsync();

        // OpenXrEnabled and OpenXrDisabled both count as installed; any other status means neither
        // installed nor enabled, and the version is cleared.
        IsElletorOpenXrDriverInstalled = (openXrInstallationStatus.Status == ElletorInstallationStatus.OpenXrEnabled) ||
                                     (openXrInstallationStatus.Status == ElletorInstallationStatus.OpenXrDisabled);
        IsElletorOpenXrDriverEnabled = openXrInstallationStatus.Status == ElletorInstallationStatus.OpenXrEnabled;

        Guard.IsNotNullInContext(IsElletorOpenXrDriverInstalled, nameof(IsElletorOpenXrDriverInstalled));

        if (IsElletorOpenXrDriverInstalled.Value)
        {
            OpenXrDriverVersion = openXrInstallationStatus.Version;
        }
        else
        {
            OpenXrDriverVersion = null;
        }

        OpenXrInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Simulated: waits one second and marks hand tracking installed, without raising
    /// HandTrackingInfoRecieved.
    /// </summary>
    public async Task InstallHandTrackingAsync()
    {
        await Task.Delay(1000);
        IsHandTrackingInstalled = true;
    }

    public async Task InstallSteamVrDriverAsync()
    {
        try
        {
            // Mirrors InstallOpenXrDriverAsync, but reads the enabled state and version through
            // GetEnabledAsync instead of a full status query.
            var steamVrInstalledStatus = await _steamVrInstaller.UpdateAsync();

            IsSteamVrDriverInstalled = steamVrInstalledStatus.IsInstalled;

            if (IsSteamVrDriverInstalled.Value)
            {
                var steamVrEnabledStatus = await _steamVrInstaller.GetEnabledAsync();
                IsSteamVrDriverEnabled = steamVrEnabledStatus.IsEnabled;
                SteamDriverVersion = steamVrEnabledStatus.Version;
            }
            else
            {
                SteamDriverVersion = null;
            }

            SteamVrInfoRecieved?.Invoke(this, EventArgs.Empty);
        }
        catch (Exception ex) when (ex is SteamVrPathNotExistException or SteamNotFoundException)
        {
            // This exception is thrown when SteamVR is not installed yet tries to install VRTool driver for SteamVR
            // So package will be provided to driver folder in documents
            // To activate this package SteamVR must be installed

            IsSteamVrDriverInstalled = true;
            // The flag was just set to true, so this always queries GetEnabledAsync;
            // SteamDriverVersion is left as it was.
            IsSteamVrDriverEnabled = IsSteamVrDriverInstalled.Value
                ? (await _steamVrInstaller.GetEnabledAsync()).IsEnabled
                : false;

            SteamVrInfoRecieved?.Invoke(this, EventArgs.Empty);

            // The bare throw keeps the original stack trace, so callers still see the
            // missing-SteamVR condition after subscribers have received the updated state.
            throw;
        }
    }

    public async Task EnableSteamVrDriverAsync()
    {
        // As with OpenXR, the flag reflects what the installer reports back, not the requested
        // value.
        var steamVrEnabledStatus = await _steamVrInstaller.EnableAsync(true);

        IsSteamVrDriverEnabled = steamVrEnabledStatus.IsEnabled;

        SteamVrInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task DisableSteamVrDriverAsync()
    {
        var steamVrDisabledSatus = await _steamVrInstaller.EnableAsync(false);

        IsSteamVrDriverEnabled = steamVrDisabledSatus.IsEnabled;

        SteamVrInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task UninstallSteamVrDriverAsync()
    {
        var steamVrNotInstalledStatus = await _steamVrInstaller.UninstallAsync();

        // As with the other uninstall methods, a result that still reports installed keeps the old
        // version.
        IsSteamVrDriverInstalled = steamVrNotInstalledStatus.IsInstalled;
        if (!IsSteamVrDriverInstalled.Value)
        {
            SteamDriverVersion = null;
        }

        SteamVrInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task CheckSteamVrStatusAsync()
    {
        var steamVrInstallationStatus = await _steamVrInstaller.QueryStatusAsync();

        // OpenVrEnabled and OpenVrDisabled both mean installed; only OpenVrEnabled means enabled.
        IsSteamVrDriverInstalled = (steamVrInstallationStatus.Status == ElletorInstallationStatus.OpenVrEnabled) ||
                                   (steamVrInstallationStatus.Status == ElletorInstallationStatus.OpenVrDisabled);
        IsSteamVrDriverEnabled = steamVrInstallationStatus.Status == ElletorInstallationStatus.OpenVrEnabled;

        Guard.IsNotNullInContext(IsSteamVrDriverInstalled, nameof(IsSteamVrDriverInstalled));

        if (IsSteamVrDriverInstalled.Value)
        {
            SteamDriverVersion = steamVrInstallationStatus.Version;
        }
        else
        {
            SteamDriverVersion = null;
        }

        SteamVrInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task CheckElletorServiceStatusAsync()
    {
        var serviceInstallationStatus = await _elletorServiceInstaller.QueryStatusAsync();

        // The raw status is stored even when it is not Success, so consumers can see which outcome
        // occurred.
        ElletorServiceInstallationStatus = serviceInstallationStatus.Status;
        IsElletorServiceInstalled = serviceInstallationStatus.Status == ElletorInstallationStatus.Success;

        Guard.IsNotNullInContext(IsElletorServiceInstalled, nameof(IsElletorServiceInstalled));

        if (IsElletorServiceInstalled.Value)
        {
            ElletorServiceVersion = serviceInstallationStatus.Version;
        }
        else
        {
            ElletorServiceVersion = null;
        }

        ElletorServiceInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task CheckHandTrackingStatusAsync()
    {
        // Simulated check: after a one-second delay it always reports installed and raises the
        // parameterless Action event.
        await Task.Delay(1000);
        IsHandTrackingInstalled = true;
        HandTrackingInfoRecieved?.Invoke();
    }

    public async Task InstallElletorServiceAsync()
    {
        // Unlike the runtime install, the update's own result is used directly, with no follow-up
        // status query.
        var serviceInstallationStatus = await _elletorServiceInstaller.UpdateAsync();

        ElletorServiceInstallationStatus = serviceInstallationStatus.Status;
        IsElletorServiceInstalled = serviceInstallationStatus.Status == ElletorInstallationStatus.Success;

        if (IsElletorServiceInstalled.Value)
        {
            ElletorServiceVersion = serviceInstallationStatus.Version;
        }
        else
        {
            ElletorServiceVersion = null;
        }

        ElletorServiceInfoRecieved?.Invoke(this, EventArgs.Empty);
    }

    public async Task InstallTrackingSystemAsync(TrackingSystemType trackingSystemType,
        CancellationToken cancellationToken, IProgress<int> progress)
    {
        // Simulated install of 100 steps with about 25 ms each, roughly 2.5 seconds in total,
        // reporting the values 1 through 100.
        for (var progressValue = 1; progressValue <= 100; ++progressValue)
        {
            // Checked before each step, so a cancelled run throws OperationCanceledException and
            // never marks the system installed.
            cancellationToken.ThrowIfCancellationRequested();

            await Task.Delay(25);
            // Report is called without a null check, so callers must pass a progress instance.
            progress.Report(progressValue);
        }

        // Indexer assignment adds a type that is not yet a key instead of throwing, unlike
        // IsTrackingSystemInstalled.
        _trackingSystemInstalledInformations[trackingSystemType] = true;
    }
}
