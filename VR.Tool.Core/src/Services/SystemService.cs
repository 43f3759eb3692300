/*
 * Exposes one runtime system object, taken from the provider at construction, as .NET events plus
 * synchronous and Task-based commands and status reads. The constructor registers one private
 * handler per runtime callback; each handler turns the callback values into the matching event
 * args and raises the public event. Most Start and Stop methods send a command on the thread pool,
 * wait a fixed one-second interval, then re-read the status and raise the same event themselves. A
 * subscriber can therefore be notified by both the poll and the runtime callback for one change.
 * Status reads turn a null runtime value into false, zero or default.
 */
using System.Runtime.InteropServices;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;
using VR.Tool.Device.Enums;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models;

namespace VR.Tool.Core.Services
{
    /// <summary>
    /// Every public event here is raised either from a runtime callback handler near the end of the
    /// class or directly by a command method after it runs.
    /// </summary>
    internal class SystemService : ISystemService
    {
        /// <summary>
        /// Fallback returned by the boolean status reads when the runtime reports null through its
        /// out parameter.
        /// </summary>
        private const bool _defaultBooleanStatus = false;
        /// <summary>
        /// Fallback returned by the client FPS read when the runtime reports no value.
        /// </summary>
        private const double _defaultDoubleStatus = 0;

        private readonly SelmeVik.Runtime.ISystem _system;
        /// <summary>
        /// Settle time between sending a command and reading its status back. It is used by the
        /// Start and Stop methods and by both mesh toggles, so each of those calls takes at least
        /// one second to complete.
        /// </summary>
        private readonly TimeSpan _changeDelayInterval = TimeSpan.FromSeconds(1);

        public event EventHandler<RunningStatusEventArgs> VrViewRunningStatusChanged;
        public event EventHandler<RunningStatusEventArgs> VirtualDesktopRunningStatusChanged;
        public event EventHandler<RunningStatusEventArgs> MixedRealityRunningStatusChanged;
        public event EventHandler<MixedRealityProfileChangedEventArgs> MixedRealityProfilesChanged;
        public event EventHandler<IsEnabledEventArgs> EyesTrackingEnabledChanged;
        public event EventHandler<IsEnabledEventArgs> EyesHeatmapEnabledChanged;
        public event EventHandler<IsEnabledEventArgs> EyesHeatmapOverlayEnabledChanged;
        public event EventHandler<IsEnabledEventArgs> FoveatedRenderingActiveChanged;
        public event EventHandler<HandsTrackingStatusEventArgs> HandsTrackingStatusChanged;
        public event EventHandler<TrackingLighthouseTrackersEventArgs> TrackingLighthouseTrackersChanged;
        public event EventHandler<GraphicsRenderingClientFpsEventArgs> GraphicsRenderingClientFpsChanged;
        public event EventHandler<IsEnabledEventArgs> GraphicsFoveatedRenderingSupportedChanged;
        public event EventHandler<LocalIpChangedEventArgs> TrackingLocalIpsChanged;
        public event EventHandler<IsEnabledEventArgs> HandsOverlayEnabledChanged;
        public event EventHandler<ResolutionChangedEventArgs> RenderingRecommendedResolutionChanged;
        public event EventHandler<ResolutionChangedEventArgs> FoveatedRenderingRecommendedResolutionChanged;
        public event EventHandler<GraphicsUpscalingFactorChangedEventArgs> GraphicsUpscalingFactorChanged;
        public event EventHandler<IsEnabledEventArgs> IsMrMeshMaskShownChanged;
        public event EventHandler<NotificationProcessInfoChangedEventArgs> NotificationProcessInfoChanged;
        public event EventHandler<IsEnabledEventArgs> IsMrMeshWireframeShownChanged;
        public event EventHandler<NotificationMessageReceivedEventArgs> NotificationMessageReceived;

        /// <summary>
        /// Only the provider's GetSystem result is kept. Every subscription is made here, so events
        /// can start arriving as soon as the constructor returns.
        /// </summary>
        public SystemService(IServiceBridgeInterfacesProvider vrgInterfacesProvider)
        {
            _system = vrgInterfacesProvider.GetSystem();

            _system.SubscribeGraphicsVrViewShow(System_VrViewStatusChanged);
            _system.SubscribeGraphicsVirtualDesktopVisible(System_VirtualDesktopStatusChanged);
            _system.SubscribeMrCamera(System_MixedRealityStatusChanged);
            _system.SubscribeMrCameraProfiles(System_MixedRealityProfilesChanged);

            _system.SubscribeEyesTracking(System_EyesTrackingEnabledChanged);
            _system.SubscribeEyesHeatmap(System_EyesHeatmapEnabledChanged);

            _system.SubscribeTrackingLighthouseTrackers(System_TrackingLighthouseTrackersChanged);
            _system.SubscribeEyesHeatmapOverlay(System_EyesHeatmapOverlayEnabledChanged);

            _system.SubscribeHandsTrackingStatus(System_HandsTrackingStatusChanged);

            _system.SubscribeTrackingLocalIps(System_TrackingLocalIpsChanged);
            _system.SubscribeHandsShowOverlay(System_HandsShowOverlayChanged);

            _system.SubscribeGraphicsRenderingRecommendedResolution(System_GraphicsRenderingRecommendedResolutionChanged);
            _system.SubscribeGraphicsFoveatedRenderingRecommendedResolution(System_GraphicsFoveatedRenderingRecommendedResolutionChanged);
            _system.SubscribeGraphicsUpscalingFactor(System_GraphicsUpscalingFactorChanged);

            _system.SubscribeMrMeshMask(System_MrMeshMaskChanged);
            _system.SubscribeGraphicsFoveatedRenderingSupported(System_GraphicsFoveatedRenderingSupportedChanged);

            _system.SubscribeMrMeshWireframe(System_MrMeshWireframeChanged);

            _system.SubscribeGraphicsRenderingClientFps(System_GraphicsRenderingClientFpsChanged);
            _system.SubscribeNotificationProcessInfo(System_NotificationProcessInfoChanged);
            _system.SubscribeNotificationNotify(System_NotificationNotifyMessageReceived);
        }

        /// <summary>
        /// Runs the blocking calibration call on the thread pool so the caller's thread is not
        /// held. The task ends when the runtime call returns.
        /// </summary>
        public async Task RunEyeTrackingCalibrationAsync()
        {
            await Task.Run(_system.EyesCalibrate);
        }

        public async Task RunAutoIpdAsync()
        {
            await Task.Run(() => _system.EyesMeasureIpd(0));
        }

        public async Task RunPositionCalibrationAsync()
        {
            await Task.Run(_system.TrackingCalibrateHeadPose);
        }

        /// <summary>
        /// Synchronous, unlike the calibration methods above: the runtime call runs on the caller's
        /// thread.
        /// </summary>
        public void EyesCalibrateHmdPosition()
        {
            _system.EyesCalibrateHmdPosition();
        }

        /// <summary>
        /// Raises the event with the requested value, not a re-read status, and does not wait.
        /// StartEyeTrackingAsync and StopEyeTrackingAsync instead wait one second and report what
        /// the runtime then returns.
        /// </summary>
        public async Task SwitchEyeTrackingAsync(bool enable)
        {
            await Task.Run(() => _system.EyesTracking(enable));
            EyesTrackingEnabledChanged?.Invoke(this, new IsEnabledEventArgs(enable));
        }

        /// <summary>
        /// Synchronous counterpart of RunPositionCalibrationAsync. It calls the same runtime method
        /// on the caller's thread.
        /// </summary>
        public void RunPositionCalibration()
        {
            _system.TrackingCalibrateHeadPose();
        }

        /// <summary>
        /// As with SwitchEyeTrackingAsync, the event carries the requested value, so it can differ
        /// from what the runtime later reports through its own callback.
        /// </summary>
        public async Task SwitchHeatmapAsync(bool enable)
        {
            await Task.Run(() => _system.EyesHeatmap(enable));
            EyesHeatmapEnabledChanged?.Invoke(this, new IsEnabledEventArgs(enable));
        }

        public async Task SwitchHeatmapOverlayAsync(bool enable)
        {
            await Task.Run(() => _system.EyesHeatmapOverlay(enable));
            EyesHeatmapOverlayEnabledChanged?.Invoke(this, new IsEnabledEventArgs(enable));
        }

        public async Task ClearHeatmapAsync()
        {
            await Task.Run(_system.EyesHeatmapClear);
        }

        /// <summary>
        /// The raised value comes from the status read after the delay, so it reflects the
        /// runtime's state and not the request. If the view has not started within the second,
        /// subscribers receive false.
        /// </summary>
        public async Task StartVrViewAsync()
        {
            await Task.Run(() => _system.GraphicsVrViewShow(true));
            await Task.Delay(_changeDelayInterval);

            bool isVrViewRunning = await GetVrViewStatusAsync();
            VrViewRunningStatusChanged?.Invoke(this, new RunningStatusEventArgs(isVrViewRunning));
        }

        public async Task StartVirtualDesktopAsync()
        {
            await Task.Run(() => _system.GraphicsVirtualDesktopShow(true));
            await Task.Delay(_changeDelayInterval);

            bool isVirtualDesktopRunning = await GetVirtualDesktopStatusAsync();
            VirtualDesktopRunningStatusChanged?.Invoke(this, new RunningStatusEventArgs(isVirtualDesktopRunning));
        }

        /// <summary>
        /// profileId is passed with true to start the camera. StopMixedRealityAsync passes the same
        /// id with false to the same runtime call.
        /// </summary>
        public async Task StartMixedRealityAsync(int profileId)
        {
            await Task.Run(() => _system.MrStartCamera(profileId, true));
            await Task.Delay(_changeDelayInterval);

            // The read discards the runtime's message, so a failed start is reported only as
            // false.
            bool isMixedRealityRunning = await GetMixedRealityStatusAsync();
            MixedRealityRunningStatusChanged?.Invoke(this, new RunningStatusEventArgs(isMixedRealityRunning));
        }

        public async Task StartEyeTrackingAsync()
        {
            await Task.Run(() => _system.EyesTracking(true));
            await Task.Delay(_changeDelayInterval);

            bool isEyeTrackingEnabled = await GetEyeTrackingStatusAsync();
            EyesTrackingEnabledChanged?.Invoke(this, new IsEnabledEventArgs(isEyeTrackingEnabled));
        }

        public async Task StopVrViewAsync()
        {
            await Task.Run(() => _system.GraphicsVrViewShow(false));
            await Task.Delay(_changeDelayInterval);

            bool isVrViewRunning = await GetVrViewStatusAsync();
            VrViewRunningStatusChanged?.Invoke(this, new RunningStatusEventArgs(isVrViewRunning));
        }

        public async Task StopVirtualDesktopAsync()
        {
            await Task.Run(() => _system.GraphicsVirtualDesktopShow(false));
            await Task.Delay(_changeDelayInterval);

            bool isVirtualDesktopRunning = await GetVirtualDesktopStatusAsync();
            VirtualDesktopRunningStatusChanged?.Invoke(this, new RunningStatusEventArgs(isVirtualDesktopRunning));
        }

        public async Task StopMixedRealityAsync(int profileId)
        {
            await Task.Run(() => _system.MrStartCamera(profileId, false));
            await Task.Delay(_changeDelayInterval);

            bool isMixedRealityRunning = await GetMixedRealityStatusAsync();
            MixedRealityRunningStatusChanged?.Invoke(this, new RunningStatusEventArgs(isMixedRealityRunning));
        }

        public async Task StopEyeTrackingAsync()
        {
            await Task.Run(() => _system.EyesTracking(false));
            await Task.Delay(_changeDelayInterval);

            bool isEyeTrackingEnabled = await GetEyeTrackingStatusAsync();
            EyesTrackingEnabledChanged?.Invoke(this, new IsEnabledEventArgs(isEyeTrackingEnabled));
        }

        /// <summary>
        /// The first out value is discarded. Only the message text is returned, exactly as the
        /// runtime gave it.
        /// </summary>
        public async Task<string> GetStatusNotificationAsync()
        {
            return await Task.Run(() =>
            {
                _system.GetStatusNotificationNotify(out _, out string message);
                return message;
            });
        }

        /// <summary>
        /// Synchronous read. The runtime list is copied into a new array, so callers cannot change
        /// the list the runtime returned.
        /// </summary>
        public string[] GetStatusTrackingLocalIps()
        {
            _system.GetStatusTrackingLocalIps(out var ips);
            return ips.ToArray();
        }

        /// <summary>
        /// The runtime returns both an enabled flag and a message. Only the flag is kept, and a
        /// null flag becomes false.
        /// </summary>
        public async Task<bool> GetMixedRealityStatusAsync()
        {
            (bool? isMixedRealityEnabled, _) = await Task.Run(() =>
            {
                _system.GetStatusMrCamera(out bool? enabled, out string message);

                return (enabled, message);
            });

            return isMixedRealityEnabled ?? false;
        }

        /// <summary>
        /// Runs the same runtime read as GetStatusEyesTrackingAsync. Both map null to
        /// _defaultBooleanStatus.
        /// </summary>
        public async Task<bool> GetEyeTrackingStatusAsync()
        {
            bool? isEyeTrackingEnabled = await Task.Run(() =>
            {
                _system.GetStatusEyesTracking(out bool? enabled);
                return enabled;
            });

            return isEyeTrackingEnabled ?? _defaultBooleanStatus;
        }

        public async Task<bool> GetVirtualDesktopStatusAsync()
        {
            bool? isVirtualDesktopRunning = await Task.Run(() =>
            {
                _system.GetStatusGraphicsVirtualDesktopVisible(out bool? enabled);
                return enabled;
            });

            return isVirtualDesktopRunning ?? _defaultBooleanStatus;
        }

        public async Task<bool> GetVrViewStatusAsync()
        {
            bool? isVrViewRunning = await Task.Run(() =>
            {
                _system.GetStatusGraphicsVrViewShow(out bool? enabled);
                return enabled;
            });

            return isVrViewRunning ?? _defaultBooleanStatus;
        }

        /// <summary>
        /// A null FPS value becomes 0.0, so zero is also the result when the runtime reports
        /// nothing.
        /// </summary>
        public async Task<double> GetStatusGraphicsClientFpsAsync()
        {
            double? statusGraphicsClientFps = await Task.Run(() =>
            {
                _system.GetStatusGraphicsRenderingClientFps(out double? fps);
                return fps;
            });

            return statusGraphicsClientFps ?? _defaultDoubleStatus;
        }

        public async Task<bool> GetStatusEyesTrackingAsync()
        {
            bool? statusEyeTrackingEnabled = await Task.Run(() =>
            {
                _system.GetStatusEyesTracking(out bool? enabled);
                return enabled;
            });

            return statusEyeTrackingEnabled ?? _defaultBooleanStatus;
        }

        public async Task<bool> GetStatusEyesHeatmapAsync()
        {
            bool? statusEyesHeatmapEnabled = await Task.Run(() =>
            {
                _system.GetStatusEyesHeatmap(out bool? enabled);
                return enabled;
            });

            return statusEyesHeatmapEnabled ?? _defaultBooleanStatus;
        }

        public async Task<bool> GetStatusEyesHeatmapOverlayAsync()
        {
            bool? statusEyesHeatmapOverlayEnabled = await Task.Run(() =>
            {
                _system.GetStatusEyesHeatmapOverlay(out bool? enabled);
                return enabled;
            });

            return statusEyesHeatmapOverlayEnabled ?? _defaultBooleanStatus;
        }

        /// <summary>
        /// Each null is replaced on its own: a null ipd with a confidence of 0.8 gives a status of
        /// (0.0, 0.8).
        /// </summary>
        public async Task<EyesIpdMeasurementStatus> GetStatusEyesIpdMeasurementAsync()
        {
            return await Task.Run(() =>
            {
                _system.GetStatusEyesIpdMeasurement(out double? ipd, out double? confidence);
                return new EyesIpdMeasurementStatus(ipd ?? default, confidence ?? default);
            });
        }

        public void RefreshLighthouseTrackers()
        {
            _system.TrackingLighthouseRefreshTrackers();
        }

        public string[] GetLighthouseTrackers()
        {
            _system.GetStatusTrackingLighthouseTrackers(out var trackers);
            return trackers.ToArray();
        }

        /// <summary>
        /// The three values fall back separately: a null timeLeft becomes 0 while max and current
        /// keep their reported values.
        /// </summary>
        public async Task<EyesVerticalAlignmentStatus> GetStatusEyesVerticalAlignmentAsync()
        {
            return await Task.Run(() =>
            {
                _system.GetStatusEyesVerticalAlignment(out double? max, out double? current, out long? timeLeft);
                return new EyesVerticalAlignmentStatus(max ?? default, current ?? default, timeLeft ?? default);
            });
        }

        /// <summary>
        /// Unlike the boolean reads, there is no fallback here. A null status from the runtime is
        /// returned to the caller as null.
        /// </summary>
        public async Task<string> GetStatusHandsTrackingStatusAsync()
        {
            return await Task.Run(() =>
            {
                _system.GetStatusHandsTrackingStatus(out string? status);
                return status;
            });
        }

        public void VirtualDesktopResetPose()
        {
            _system.GraphicsVirtualDesktopResetPose();
        }

        public void ResetPosition()
        {
            _system.TrackingResetCalibration();
        }

        public void GraphicsVrViewCaptureScreenshot()
        {
            _system.GraphicsVrViewCaptureScreenshot();
        }


        public void GraphicsVrViewRecordVideo(bool record)
        {
            _system.GraphicsVrViewRecordVideo(record);
        }

        public void MrDetectWhiteBalance()
        {
            _system.MrDetectWhiteBalance();
        }

        public void MrResetWhiteBalance()
        {
            _system.MrResetWhiteBalance();
        }

        /// <summary>
        /// Synchronous read. A null value from the runtime becomes false.
        /// </summary>
        public bool GetStatusHandsShowOverlay()
        {
            _system.GetStatusHandsShowOverlay(out bool? isEnabled);
            return isEnabled ?? default;
        }

        /// <summary>
        /// Reads the status back at once, without the one-second delay the mesh toggles use, and
        /// raises the event with that value. The runtime callback can then raise the same event
        /// again.
        /// </summary>
        public void HandsShowOverlay(bool show)
        {
            _system.HandsShowOverlay(show);
            bool isEnabled = GetStatusHandsShowOverlay();
            HandsOverlayEnabledChanged?.Invoke(this, new IsEnabledEventArgs(isEnabled));
        }

        /// <summary>
        /// Each runtime profile is converted with the ToModel extension, the same conversion
        /// System_MixedRealityProfilesChanged uses.
        /// </summary>
        public CameraProfile[] GetStatusMrCameraProfiles()
        {
            _system.GetStatusMrCameraProfiles(out var profiles);
            return profiles.Select(a => a.ToModel()).ToArray();
        }

        public void StartLoadingCameraProfilesForMixedReality()
        {
            _system.MrLoadCameraProfiles();
        }

        /// <summary>
        /// Height and width are passed through as nullable values in the same order the runtime
        /// reports them. The callback handlers build Resolution from non-null longs instead.
        /// </summary>
        public Resolution GetStatusGraphicsRenderingRecommendedResolution()
        {
            _system.GetStatusGraphicsRenderingRecommendedResolution(out long? height, out long? width);
            return new Resolution(height, width);
        }

        public Resolution GetStatusGraphicsFoveatedRenderingRecommendedResolution()
        {
            _system.GetStatusGraphicsFoveatedRenderingRecommendedResolution(out long? height, out long? width);
            return new Resolution(height, width);
        }

        /// <summary>
        /// Unlike the other reads, a null factor is passed on as null and not replaced with a
        /// default.
        /// </summary>
        public double? GetStatusGraphicsUpscalingFactor()
        {
            _system.GetStatusGraphicsUpscalingFactor(out double? factor);
            return factor;
        }

        public void MrMeshReload()
        {
            _system.MrMeshReload();
        }

        /// <summary>
        /// The command is sent synchronously on the caller's thread. Only the delay is awaited
        /// before the mask state is read back and raised.
        /// </summary>
        public async Task ToggleMrMeshMaskAsync(bool enable)
        {
            _system.MrMeshMask(enable);
            await Task.Delay(_changeDelayInterval);
            bool maskShown = GetStatusMrMeshMask();
            IsMrMeshMaskShownChanged?.Invoke(this, new IsEnabledEventArgs(maskShown));
        }

        public bool GetStatusMrMeshMask()
        {
            _system.GetStatusMrMeshMask(out bool? isEnabled);
            return isEnabled ?? default;
        }

        /// <summary>
        /// Follows the same command, delay and read-back order as ToggleMrMeshMaskAsync, but for
        /// the wireframe state.
        /// </summary>
        public async Task ToggleMrMeshWireframeAsync(bool enable)
        {
            _system.MrMeshWireframe(enable);
            await Task.Delay(_changeDelayInterval);
            bool maskShown = GetStatusMrMeshWireframe();
            IsMrMeshWireframeShownChanged?.Invoke(this, new IsEnabledEventArgs(maskShown));
        }

        public bool GetStatusMrMeshWireframe()
        {
            _system.GetStatusMrMeshWireframe(out bool? isEnabled);
            return isEnabled ?? default;
        }

        public void MrCinemaUpdatePosition()
        {
            _system.MrCinemaUpdatePosition();
        }

        /// <summary>
        /// Reads the runtime's foveated-rendering-supported status. A null value becomes false.
        /// </summary>
        public bool GetFoveatedRenderingActive()
        {
            _system.GetStatusGraphicsFoveatedRenderingSupported(out bool? isActive);
            return isActive ?? default;
        }

        /// <summary>
        /// Every field except the command-line arguments keeps a null the runtime reports. A null
        /// argument list becomes an empty array, so CmdArgs is never null.
        /// </summary>
        public RunningApplicationInfo GetRunningApplicationInfo()
        {
            _system.GetStatusNotificationProcessInfo(
                out string? executable,
                out string? workingDirectory,
                out long? pid,
                out string? productName,
                out string? productVersion,
                out string? companyName,
                out List<string>? cmdArgs);

            return new RunningApplicationInfo
            {
                Executable = executable,
                WorkingDirectory = workingDirectory,
                Pid = pid,
                ProductName = productName,
                ProductVersion = productVersion,
                CompanyName = companyName,
                CmdArgs = cmdArgs is null ? Array.Empty<string>() : cmdArgs.ToArray()
            };
        }

        /// <summary>
        /// Runtime callback handlers from here on. Most drop the timestamp. Only the client FPS
        /// handler and the camera profiles handler pass it on.
        /// </summary>
        private void System_VrViewStatusChanged(long timestamp, bool visible)
        {
            VrViewRunningStatusChanged?.Invoke(this, new RunningStatusEventArgs(visible));
        }

        private void System_VirtualDesktopStatusChanged(long timestamp, bool visible)
        {
            VirtualDesktopRunningStatusChanged?.Invoke(this, new RunningStatusEventArgs(visible));
        }

        /// <summary>
        /// The error text from the runtime is not forwarded. Subscribers get only the visibility
        /// flag.
        /// </summary>
        private void System_MixedRealityStatusChanged(long timestamp, bool visible, string error)
        {
            MixedRealityRunningStatusChanged?.Invoke(this, new RunningStatusEventArgs(visible));
        }

        /// <summary>
        /// Both the timestamp and the converted profiles reach subscribers. Each profile goes
        /// through ToModel, as in GetStatusMrCameraProfiles.
        /// </summary>
        private void System_MixedRealityProfilesChanged(long timestamp, List<SelmeVik.CameraProfile> profiles)
        {
            var args = new MixedRealityProfileChangedEventArgs
            {
                Timestamp = timestamp,
                Profiles = profiles.Select(vrgProfile => vrgProfile.ToModel()).ToArray()
            };
            MixedRealityProfilesChanged?.Invoke(this, args);
        }

        private void System_EyesTrackingEnabledChanged(long timestamp, bool enabled)
        {
            EyesTrackingEnabledChanged?.Invoke(this, new IsEnabledEventArgs(enabled));
        }

        private void System_EyesHeatmapEnabledChanged(long timestamp, bool enabled)
        {
            EyesHeatmapEnabledChanged?.Invoke(this, new IsEnabledEventArgs(enabled));
        }

        private void System_EyesHeatmapOverlayEnabledChanged(long timestamp, bool enabled)
        {
            EyesHeatmapOverlayEnabledChanged?.Invoke(this, new IsEnabledEventArgs(enabled));
        }

        private void System_HandsTrackingStatusChanged(long timestamp, string status)
        {
            HandsTrackingStatusChanged?.Invoke(this, new HandsTrackingStatusEventArgs(status));
        }

        /// <summary>
        /// The list is copied into an array before it is raised, so later changes to the runtime's
        /// list do not reach subscribers.
        /// </summary>
        private void System_TrackingLighthouseTrackersChanged(long timestamp, List<string> trackers)
        {
            TrackingLighthouseTrackersChanged?.Invoke(this, new TrackingLighthouseTrackersEventArgs(trackers.ToArray()));
        }

        private void System_TrackingLocalIpsChanged(long timestamp, List<string> ips)
        {
            TrackingLocalIpsChanged?.Invoke(this, new LocalIpChangedEventArgs(ips.ToArray()));
        }

        private void System_HandsShowOverlayChanged(long timestamp, bool enabled)
        {
            HandsOverlayEnabledChanged?.Invoke(this, new IsEnabledEventArgs(enabled));
        }

        private void System_GraphicsRenderingRecommendedResolutionChanged(long timestamp, long height, long width)
        {
            RenderingRecommendedResolutionChanged?.Invoke(this, new ResolutionChangedEventArgs(new Resolution(height, width)));
        }

        private void System_GraphicsFoveatedRenderingRecommendedResolutionChanged(long timestamp, long height, long width)
        {
            FoveatedRenderingRecommendedResolutionChanged?.Invoke(this, new ResolutionChangedEventArgs(new Resolution(height, width)));
        }

        private void System_GraphicsUpscalingFactorChanged(long timestamp, double factor)
        {
            GraphicsUpscalingFactorChanged?.Invoke(this, new GraphicsUpscalingFactorChangedEventArgs(factor));
        }

        private void System_MrMeshMaskChanged(long timestamp, bool enabled)
        {
            IsMrMeshMaskShownChanged?.Invoke(this, new IsEnabledEventArgs(enabled));
        }

        private void System_MrMeshWireframeChanged(long timestamp, bool enabled)
        {
            IsMrMeshWireframeShownChanged?.Invoke(this, new IsEnabledEventArgs(enabled));
        }

        /// <summary>
        /// The timestamp is forwarded here, so subscribers can order FPS samples.
        /// </summary>
        private void System_GraphicsRenderingClientFpsChanged(long timestamp, double fps)
        {
            GraphicsRenderingClientFpsChanged?.Invoke(this, new GraphicsRenderingClientFpsEventArgs(timestamp, fps));
        }

        private void System_GraphicsFoveatedRenderingSupportedChanged(long timestamp, bool isActive)
        {
            GraphicsFoveatedRenderingSupportedChanged?.Invoke(this, new IsEnabledEventArgs(isActive));
        }

        /// <summary>
        /// Builds the same RunningApplicationInfo shape as GetRunningApplicationInfo, but pid
        /// arrives as a non-null long. A null argument list again becomes an empty array.
        /// </summary>
        private void System_NotificationProcessInfoChanged(
            long timestamp,
            string executable,
            string workingDirectory,
            long pid,
            string productName,
            string productVersion,
            string companyName,
            List<string>? cmdArgs)
        {
            var args = new NotificationProcessInfoChangedEventArgs
            {
                ApplicationInfo = new RunningApplicationInfo
                {
                    Executable = executable,
                    WorkingDirectory = workingDirectory,
                    Pid = pid,
                    ProductName = productName,
                    ProductVersion = productVersion,
                    CompanyName = companyName,
                    CmdArgs = cmdArgs is null ? Array.Empty<string>() : cmdArgs.ToArray()
                }
            };

            NotificationProcessInfoChanged?.Invoke(this, args);
        }

        private void System_NotificationNotifyMessageReceived(long timestamp, long type, string message)
        {
            // A null or empty message raises no event. The notification type is never forwarded.
            if (string.IsNullOrEmpty(message)) return;
            NotificationMessageReceived?.Invoke(this, new NotificationMessageReceivedEventArgs(message));
        }
    }
}
