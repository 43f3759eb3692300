/*
 * Controls and observes the VR runtime. Start and stop pairs cover VR view, virtual desktop, mixed
 * reality (by profile id) and eye tracking; other calls toggle heatmap, overlays and MR mesh
 * display, run calibrations, take screenshots and reset pose. State is available both from query
 * methods, some async and some synchronous, and from change events, many of which use
 * IsEnabledEventArgs for on/off features.
 */
using VR.Tool.Core.Models;
using VR.Tool.Core.Services;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;

namespace VR.Tool.Core.Interfaces;

public interface ISystemService
{
    Task RunEyeTrackingCalibrationAsync();
    Task RunAutoIpdAsync();
    Task RunPositionCalibrationAsync();
    void EyesCalibrateHmdPosition();
    Task StartVrViewAsync();
    Task StartVirtualDesktopAsync();
    /// <summary>
    /// Starting and stopping mixed reality both take a profile id.
    /// </summary>
    Task StartMixedRealityAsync(int profileId);
    Task StartEyeTrackingAsync();
    Task StopVrViewAsync();
    Task StopVirtualDesktopAsync();
    Task StopMixedRealityAsync(int profileId);
    Task StopEyeTrackingAsync();
    Task<string> GetStatusNotificationAsync();
    Task<bool> GetMixedRealityStatusAsync();
    Task<bool> GetVirtualDesktopStatusAsync();
    Task<bool> GetVrViewStatusAsync();
    Task<double> GetStatusGraphicsClientFpsAsync();
    Task<bool> GetStatusEyesTrackingAsync();
    Task<bool> GetStatusEyesHeatmapAsync();
    Task<bool> GetStatusEyesHeatmapOverlayAsync();
    Task<EyesIpdMeasurementStatus> GetStatusEyesIpdMeasurementAsync();
    Task<EyesVerticalAlignmentStatus> GetStatusEyesVerticalAlignmentAsync();
    string[] GetLighthouseTrackers();
    Task<string> GetStatusHandsTrackingStatusAsync();
    void ResetPosition();
    Task SwitchEyeTrackingAsync(bool enable);
    Task SwitchHeatmapAsync(bool enable);
    /// <summary>
    /// Synchronous counterpart of RunPositionCalibrationAsync; both are declared.
    /// </summary>
    void RunPositionCalibration();
    Task ClearHeatmapAsync();
    Task SwitchHeatmapOverlayAsync(bool enable);
    void VirtualDesktopResetPose();
    void GraphicsVrViewCaptureScreenshot();
    void GraphicsVrViewRecordVideo(bool record);
    /// <summary>
    /// Lighthouse trackers are read synchronously with GetLighthouseTrackers, alongside the
    /// TrackingLighthouseTrackersChanged event.
    /// </summary>
    void RefreshLighthouseTrackers();
    void MrDetectWhiteBalance();
    bool GetFoveatedRenderingActive();
    string[] GetStatusTrackingLocalIps();
    void MrResetWhiteBalance();
    RunningApplicationInfo GetRunningApplicationInfo();
    bool GetStatusHandsShowOverlay();
    void HandsShowOverlay(bool show);
    CameraProfile[] GetStatusMrCameraProfiles();
    void StartLoadingCameraProfilesForMixedReality();
    /// <summary>
    /// Recommended resolutions and the nullable upscaling factor each have a matching change event
    /// below.
    /// </summary>
    Resolution GetStatusGraphicsRenderingRecommendedResolution();
    Resolution GetStatusGraphicsFoveatedRenderingRecommendedResolution();
    double? GetStatusGraphicsUpscalingFactor();
    void MrMeshReload();
    /// <summary>
    /// Mesh mask and wireframe are toggled asynchronously, read synchronously and reported by their
    /// own events.
    /// </summary>
    Task ToggleMrMeshMaskAsync(bool enable);
    bool GetStatusMrMeshMask();
    Task ToggleMrMeshWireframeAsync(bool enable);
    bool GetStatusMrMeshWireframe();
    /// <summary>
    /// VR view, virtual desktop and mixed reality each report running status through the same event
    /// argument type.
    /// </summary>
    event EventHandler<RunningStatusEventArgs> VrViewRunningStatusChanged;
    event EventHandler<RunningStatusEventArgs> VirtualDesktopRunningStatusChanged;
    event EventHandler<RunningStatusEventArgs> MixedRealityRunningStatusChanged;
    event EventHandler<MixedRealityProfileChangedEventArgs> MixedRealityProfilesChanged;
    event EventHandler<IsEnabledEventArgs> EyesTrackingEnabledChanged;
    event EventHandler<IsEnabledEventArgs> EyesHeatmapEnabledChanged;
    event EventHandler<TrackingLighthouseTrackersEventArgs> TrackingLighthouseTrackersChanged;
    event EventHandler<IsEnabledEventArgs> EyesHeatmapOverlayEnabledChanged;
    event EventHandler<IsEnabledEventArgs> FoveatedRenderingActiveChanged;
    event EventHandler<HandsTrackingStatusEventArgs> HandsTrackingStatusChanged;

    event EventHandler<LocalIpChangedEventArgs> TrackingLocalIpsChanged;

    event EventHandler<IsEnabledEventArgs> HandsOverlayEnabledChanged;

    event EventHandler<GraphicsRenderingClientFpsEventArgs> GraphicsRenderingClientFpsChanged;

    event EventHandler<IsEnabledEventArgs> GraphicsFoveatedRenderingSupportedChanged;

    event EventHandler<ResolutionChangedEventArgs> RenderingRecommendedResolutionChanged;

    event EventHandler<ResolutionChangedEventArgs> FoveatedRenderingRecommendedResolutionChanged;

    event EventHandler<GraphicsUpscalingFactorChangedEventArgs> GraphicsUpscalingFactorChanged;

    event EventHandler<IsEnabledEventArgs> IsMrMeshMaskShownChanged;

    event EventHandler<NotificationMessageReceivedEventArgs> NotificationMessageReceived;
    event EventHandler<NotificationProcessInfoChangedEventArgs> NotificationProcessInfoChanged;

    event EventHandler<IsEnabledEventArgs> IsMrMeshWireframeShownChanged;

    void MrCinemaUpdatePosition();
}
