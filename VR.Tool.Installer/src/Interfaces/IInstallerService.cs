/*
 * Declares one service that checks, installs, uninstalls and toggles the Elletor runtime, its
 * OpenXR driver, the SteamVR driver, the Elletor service, hand tracking and external tracking
 * systems. Status checks are asynchronous, and their results are exposed through nullable flags,
 * version strings and one event per component.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using VR.Tool.Installer.Enums;

namespace VR.Tool.Installer.Interfaces
{
    public interface IInstallerService
    {
        event EventHandler? ElletorRuntimeInfoRecieved;
        event EventHandler? OpenXrInfoRecieved;
        event EventHandler? SteamVrInfoRecieved;
        event EventHandler? ElletorServiceInfoRecieved;
        /// <summary>
        /// Unlike the other notifications this is a plain Action, so its handlers receive no sender
        /// or event arguments.
        /// </summary>
        event Action? HandTrackingInfoRecieved;
        bool? IsElletorRuntimeInstalled { get;}
        bool? IsHandTrackingInstalled { get; }
        bool? IsElletorOpenXrDriverInstalled { get; }
        bool? IsSteamVrDriverInstalled { get; }
        bool? IsElletorServiceInstalled { get; }
        /// <summary>
        /// Gives the service result as the detailed status enum rather than a yes or no flag.
        /// </summary>
        ElletorInstallationStatus? ElletorServiceInstallationStatus { get; }
        bool? IsElletorOpenXrDriverEnabled { get; }
        bool? IsSteamVrDriverEnabled { get; }
        string RuntimeVersion { get; }
        string OpenXrDriverVersion { get; }
        string SteamDriverVersion { get; }
        string ElletorServiceVersion { get; }
        Task CheckDriversStatusesAsync();
        bool IsTrackingSystemInstalled(TrackingSystemType trackingSystemType);
        bool IsAnyTrackingSystemInstalled();
        Task InstallElletorRuntimeAsync();
        Task UninstallElletorRuntimeAsync();
        Task CheckElletorRuntimeStatusAsync();
        Task InstallOpenXrDriverAsync();
        Task UninstallOpenXrDriverAsync();
        Task EnableOpenXrDriverAsync();
        Task DisableOpenXrDriverAsync();
        Task CheckOpenXrStatusAsync();
        Task CheckSteamVrStatusAsync();
        Task CheckElletorServiceStatusAsync();
        Task InstallElletorServiceAsync();
        Task InstallHandTrackingAsync();
        Task CheckHandTrackingStatusAsync();
        Task InstallSteamVrDriverAsync();
        Task UninstallSteamVrDriverAsync();
        Task EnableSteamVrDriverAsync();
        Task DisableSteamVrDriverAsync();
        /// <summary>
        /// This is the only member that takes a cancellation token and an integer progress
        /// reporter.
        /// </summary>
        Task InstallTrackingSystemAsync(TrackingSystemType trackingSystemType, CancellationToken cancellationToken, IProgress<int> progress);
    }
}
