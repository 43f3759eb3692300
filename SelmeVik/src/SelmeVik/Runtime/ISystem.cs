/*
 * Declares the callback delegates, the ISystem contract of runtime commands, status subscriptions
 * and status reads, and two helpers for it. Commands take plain flags or numbers. Each Subscribe
 * method takes a callback, and each GetStatus method returns the current status through out
 * parameters. RuntimeSubscriber passes registry change notifications on to a NotificationBroker,
 * and Module1 passes JSON reads on to the global Module1.
 */
using System.Collections.Generic;

namespace SelmeVik.Runtime
{
    /// <summary>
    /// Each delegate here starts with a timestamp. Where ISystem has a GetStatus method of the same
    /// name, the rest of the parameters mirror that method's out parameters.
    /// </summary>
    public delegate void NotificationNotifyCb(long timestamp, long type, string message);


    public delegate void NotificationProcessInfoCb(long timestamp, string executable, string workingDirectory, long pid, string productName, string productVersion, string companyName, List<string> cmdArgs);


    public delegate void MrCameraCb(long timestamp, bool running, string error);


    public delegate void MrMeshMaskCb(long timestamp, bool enabled);


    public delegate void MrMeshWireframeCb(long timestamp, bool enabled);


    public delegate void MrTrackingIdsCb(long timestamp, List<string> ids);


    public delegate void MrCameraProfilesCb(long timestamp, List<CameraProfile> profiles);


    public delegate void TrackingLocalIpsCb(long timestamp, List<string> ips);


    public delegate void TrackingLighthouseTrackersCb(long timestamp, List<string> trackers);


    /// <summary>
    /// Runtime commands and statuses, as ImplSystem offers them over the registry.
    /// </summary>
    public interface ISystem
    {
        /// <summary>
        /// The commands return nothing, so within this interface their effect shows only through
        /// the subscriptions and status reads below.
        /// </summary>
        void MrStartCamera(long profile, bool start);
        void MrMeshReload();
        void MrMeshMask(bool enable);
        void MrMeshWireframe(bool enable);
        void MrCinemaUpdatePosition();
        void MrDetectWhiteBalance();
        void MrResetWhiteBalance();
        void MrLoadCameraProfiles();
        void GraphicsVrViewShow(bool show);
        void GraphicsVrViewRecordVideo(bool record);
        void GraphicsVrViewCaptureScreenshot();
        void GraphicsVirtualDesktopShow(bool show);
        void GraphicsVirtualDesktopResetPose();
        void HandsShowOverlay(bool show);
        void TrackingCalibrateHeadPose();
        void TrackingResetCalibration();
        void TrackingLighthouseRefreshTrackers();
        void EyesCalibrate();
        void EyesCalibrateHmdPosition();
        void EyesTracking(bool enable);
        void EyesMeasureIpd(long type);
        void EyesHeatmap(bool enable);
        void EyesHeatmapOverlay(bool enable);
        void EyesHeatmapClear();
        /// <summary>
        /// Each subscription registers one callback whose delegate type is named after its status;
        /// the interface offers no way to unsubscribe.
        /// </summary>
        void SubscribeNotificationNotify(NotificationNotifyCb statusCb);
        void SubscribeNotificationProcessInfo(NotificationProcessInfoCb statusCb);
        void SubscribeMrCamera(MrCameraCb statusCb);
        void SubscribeMrMeshMask(MrMeshMaskCb statusCb);
        void SubscribeMrMeshWireframe(MrMeshWireframeCb statusCb);
        void SubscribeMrCameraProfiles(MrCameraProfilesCb statusCb);
        void SubscribeGraphicsRenderingRecommendedResolution(GraphicsRenderingRecommendedResolutionCb statusCb);
        void SubscribeGraphicsRenderingClientFps(GraphicsRenderingClientFpsCb statusCb);
        void SubscribeGraphicsFoveatedRenderingRecommendedResolution(GraphicsFoveatedRenderingRecommendedResolutionCb statusCb);
        void SubscribeGraphicsFoveatedRenderingSupported(GraphicsFoveatedRenderingSupportedCb statusCb);
        void SubscribeGraphicsUpscalingFactor(GraphicsUpscalingFactorCb statusCb);
        void SubscribeGraphicsVrViewShow(GraphicsVrViewShowCb statusCb);
        void SubscribeGraphicsVirtualDesktopVisible(GraphicsVirtualDesktopVisibleCb statusCb);
        void SubscribeHandsTrackingStatus(HandsTrackingStatusCb statusCb);
        void SubscribeHandsShowOverlay(HandsShowOverlayCb statusCb);
        void SubscribeTrackingLocalIps(TrackingLocalIpsCb statusCb);
        void SubscribeTrackingLighthouseTrackers(TrackingLighthouseTrackersCb statusCb);
        void SubscribeEyesTracking(EyesTrackingCb statusCb);
        void SubscribeEyesHeatmap(EyesHeatmapCb statusCb);
        void SubscribeEyesHeatmapOverlay(EyesHeatmapOverlayCb statusCb);
        /// <summary>
        /// A status read fills every out parameter; the nullable value types and the reference
        /// types let a status come back without a value.
        /// </summary>
        void GetStatusNotificationNotify(out long? type, out string message);
        void GetStatusNotificationProcessInfo(out string executable, out string workingDirectory, out long? pid, out string productName, out string productVersion, out string companyName, out List<string> cmdArgs);
        void GetStatusMrCamera(out bool? running, out string error);
        void GetStatusMrMeshMask(out bool? enabled);
        void GetStatusMrMeshWireframe(out bool? enabled);
        void GetStatusMrCameraProfiles(out List<CameraProfile> profiles);
        void GetStatusGraphicsRenderingRecommendedResolution(out long? height, out long? width);
        void GetStatusGraphicsRenderingClientFps(out double? fps);
        void GetStatusGraphicsFoveatedRenderingRecommendedResolution(out long? height, out long? width);
        void GetStatusGraphicsFoveatedRenderingSupported(out bool? supported);
        void GetStatusGraphicsUpscalingFactor(out double? factor);
        void GetStatusGraphicsVrViewShow(out bool? visible);
        void GetStatusGraphicsVirtualDesktopVisible(out bool? visible);
        void GetStatusHandsTrackingStatus(out string status);
        void GetStatusHandsShowOverlay(out bool? enabled);
        void GetStatusTrackingLocalIps(out List<string> ips);
        void GetStatusTrackingLighthouseTrackers(out List<string> trackers);
        void GetStatusEyesTracking(out bool? enabled);
        /// <summary>
        /// The IPD reading comes back as separate left and right values, and the vertical alignment
        /// as an X and Y offset plus a state number.
        /// </summary>
        void GetStatusEyesIpdMeasurement(out double? left, out double? right);
        void GetStatusEyesVerticalAlignment(out double? offsetX, out double? offsetY, out long? state);
        void GetStatusEyesHeatmap(out bool? enabled);
        void GetStatusEyesHeatmapOverlay(out bool? enabled);
    }

    /// <summary>
    /// Passes Runtime registry changes to a broker; a removed key reaches it with an empty value.
    /// </summary>
    internal class RuntimeSubscriber : IRegisterChangedSubscriber
    {
        /// <summary>
        /// The delegate that receives every notification, called with the registry key and its
        /// value.
        /// </summary>
        private NotificationBroker broker;

        public RuntimeSubscriber(NotificationBroker broker)
        {
            this.broker = broker;
        }

        /// <summary>
        /// The broker delegate runs synchronously on the caller's thread and gets the key and value
        /// unchanged.
        /// </summary>
        public void ValueChanged(string key, string value)
        {
            broker(key, value);
        }

        public void KeyRemoved(string key)
        {
            // A removal reaches the broker like a change to an empty string, so the broker cannot
            // tell the two apart.
            broker(key, "");
        }
    }

    /// <summary>
    /// The JSON readers ImplSystem calls as Runtime.Module1 are the module's own.
    /// </summary>
    internal static class Module1
    {
        /// <summary>
        /// global:: is needed because inside this namespace a bare Module1 names this class, so the
        /// call would recurse into itself.
        /// </summary>
        internal static List<string> ReadStringList(System.Text.Json.JsonElement elem) => global::Module1.ReadStringList(elem);

        internal static List<CameraProfile> ReadCameraProfiles(System.Text.Json.JsonElement elem) => global::Module1.ReadCameraProfiles(elem);
    }
}
