/*
 * Connects the ISystem operations to a registry of JSON string values under
 * RegistrySource.Runtime. Each command method builds a small JSON object from DateTime.Now.Ticks
 * and its arguments by string concatenation, then writes it with Set to a /system/.../command/...
 * path. Each GetStatus method reads a /system/.../status/... path with Get and unpacks named
 * fields into nullable out values, turning any failure into null or an empty list. The constructor
 * hands the registry a RuntimeSubscriber built around Broker. Broker matches
 * /runtime/system/.../status/... keys, decodes the JSON and calls whatever callback the matching
 * Subscribe method stored last.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Elletor.Utils.Ipc;

namespace SelmeVik.Runtime
{
    /// <summary>
    /// Shared state is limited to the registry reference, the subscriber and one callback slot per
    /// status topic. Command and GetStatus methods keep nothing between calls, and no member takes
    /// a lock.
    /// </summary>
    internal class ImplSystem : ISystem
    {
        /// <summary>
        /// Each cb field is a single slot. The matching Subscribe method overwrites it and Broker
        /// reads it when its key arrives, so only the most recently stored callback is called, and
        /// a null slot means no call.
        /// </summary>
        private GlobalOpenVrModeCb cbGlobalOpenVrMode;
        private NotificationNotifyCb cbNotificationNotify;
        /// <summary>
        /// Its callback takes eight arguments, the most of any slot here; the processInfo branch of
        /// Broker shows their order.
        /// </summary>
        private NotificationProcessInfoCb cbNotificationProcessInfo;
        private MrCameraCb cbMrCamera;
        private MrMeshMaskCb cbMrMeshMask;
        private MrMeshWireframeCb cbMrMeshWireframe;
        private MrTrackingIdsCb cbMrTrackingIds;
        /// <summary>
        /// Unlike the string-list slots, this one is handed a List&lt;CameraProfile&gt; built by
        /// Runtime.Module1.ReadCameraProfiles.
        /// </summary>
        private MrCameraProfilesCb cbMrCameraProfiles;
        private GraphicsRenderingRecommendedResolutionCb cbGraphicsRenderingRecommendedResolution;
        private GraphicsRenderingRenderedResolutionCb cbGraphicsRenderingRenderedResolution;
        private GraphicsRenderingClientFpsCb cbGraphicsRenderingClientFps;
        private GraphicsFoveatedRenderingRecommendedResolutionCb cbGraphicsFoveatedRenderingRecommendedResolution;
        private GraphicsFoveatedRenderingRenderedResolutionCb cbGraphicsFoveatedRenderingRenderedResolution;
        private GraphicsFoveatedRenderingSupportedCb cbGraphicsFoveatedRenderingSupported;
        private GraphicsUpscalingFactorCb cbGraphicsUpscalingFactor;
        private GraphicsUpscalingSupportedCb cbGraphicsUpscalingSupported;
        private GraphicsImageColorCorrectionSupportedCb cbGraphicsImageColorCorrectionSupported;
        private GraphicsVrViewShowCb cbGraphicsVrViewShow;
        private GraphicsVrViewCaptureScreenshotCb cbGraphicsVrViewCaptureScreenshot;
        private GraphicsVrViewRecordVideoCb cbGraphicsVrViewRecordVideo;
        private GraphicsVrViewWarpingSupportedCb cbGraphicsVrViewWarpingSupported;
        private GraphicsVirtualDesktopVisibleCb cbGraphicsVirtualDesktopVisible;
        private GraphicsVirtualDesktopSupportedCb cbGraphicsVirtualDesktopSupported;
        private GraphicsDebugCaptureFrameCb cbGraphicsDebugCaptureFrame;
        private GraphicsDebugShowOverlayCb cbGraphicsDebugShowOverlay;
        private GraphicsDebugDisableTimewarpCb cbGraphicsDebugDisableTimewarp;
        private GraphicsDebugDisableWarpingCb cbGraphicsDebugDisableWarping;
        private GraphicsDebugRecordVideoCb cbGraphicsDebugRecordVideo;
        private HandsTrackingStatusCb cbHandsTrackingStatus;
        private HandsLeapDevicesCb cbHandsLeapDevices;
        private HandsShowOverlayCb cbHandsShowOverlay;
        private TrackingLocalIpsCb cbTrackingLocalIps;
        private TrackingLighthouseTrackersCb cbTrackingLighthouseTrackers;
        private EyesTrackingCb cbEyesTracking;
        private EyesIpdMeasurementCb cbEyesIpdMeasurement;
        private EyesVerticalAlignmentCb cbEyesVerticalAlignment;
        private EyesHeatmapCb cbEyesHeatmap;
        private EyesHeatmapOverlayCb cbEyesHeatmapOverlay;
        /// <summary>
        /// Created once in the constructor and never replaced, so this instance keeps referencing
        /// the same subscriber it gave to SubscribeRegisterChanged.
        /// </summary>
        private RuntimeSubscriber sub;
        /// <summary>
        /// Assigned directly from the constructor argument. Every Get, every Set and the
        /// subscription therefore go through the same registry object the caller passed in.
        /// </summary>
        private IRegistry registryClone;

        /// <summary>
        /// Besides storing fields, construction subscribes to the registry. Any value Broker
        /// receives before a Subscribe call is still parsed when non-empty, but it goes to no
        /// callback.
        /// </summary>
        public ImplSystem(IRegistry registry)
        {
            // Must be assigned before the subscription line below, which calls through this field.
            registryClone = registry;
            // Broker is passed as a method group bound to this instance, so the subscriber refers
            // back to this object's callback slots.
            sub = new RuntimeSubscriber(new NotificationBroker(this.Broker));
            // The arguments are fixed: source Runtime, the empty string, this subscriber and
            // false. Every instance therefore subscribes in exactly the same way.
            registryClone.SubscribeRegisterChanged(RegistrySource.Runtime, string.Empty, sub, false);
            // GC.KeepAlive(this) makes the instance count as reachable at least until this point.
            // Command methods, GetStatus methods and Broker end with the same call; the Subscribe
            // methods do not.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Writes {"timestamp":T, "type":N, "message":"..."} to the notify command path. The method
        /// returns nothing and does not wait for any status change.
        /// </summary>
        public virtual void NotificationNotify(long type, string message)
        {
            // Declared null and assigned once below. Every command method follows the same
            // declare, timestamp, build and Set sequence.
            string cmd = null;
            // DateTime.Now is local wall-clock time, so a clock or time zone change shifts the
            // timestamps written after it.
            DateTime now = DateTime.Now;
            // Ticks are 100-nanosecond units counted from the start of year 1, roughly 6.4e17 for
            // present-day clocks. That is beyond exact double precision, so readers that parse it
            // as a double lose the last digits, while the GetInt64 calls in Broker read it
            // exactly.
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"type\":"+type+", \"message\":\""+JsonEncodedText.Encode(message ?? string.Empty).ToString()+"\"}";
            // Set is not wrapped in try/catch, so any exception it throws reaches the caller and
            // skips the KeepAlive line.
            registryClone.Set(RegistrySource.Runtime, "/system/notification/command/notify", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends the profile number and a start flag together. The status reported at
        /// /system/mr/status/camera carries running and error fields instead, read by
        /// GetStatusMrCamera.
        /// </summary>
        public virtual void MrStartCamera(long profile, bool start)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            // bool.ToString yields True or False, and ToLower turns them into the JSON literals
            // true and false. MrStartCamera(2, true) therefore writes {"timestamp":T, "profile":2,
            // "start":true}.
            cmd = "{\"timestamp\":"+timestamp+", \"profile\":"+profile+", \"start\":"+(start).ToString().ToLower()+"}";
            // The path is a fixed string. The profile value appears only inside the JSON, never in
            // the key.
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/startCamera", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The payload is only {"timestamp":T}. The command path alone tells the receiver what to
        /// do, so two calls differ only in their tick values.
        /// </summary>
        public virtual void MrMeshReload()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/meshReload", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Writes {"timestamp":T, "path":"..."}. A null path becomes an empty string, and a path
        /// such as C:\m\a.obj is stored as C:\\m\\a.obj after escaping.
        /// </summary>
        public virtual void MrMeshSave(string path)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            // The path is inserted only after JsonEncodedText escaping. Raw concatenation would
            // let a quote or backslash in the path break the JSON text.
            cmd = "{\"timestamp\":"+timestamp+", \"path\":\""+JsonEncodedText.Encode(path ?? string.Empty).ToString()+"\"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/meshSave", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Timestamp-only command at /system/mr/command/meshClear. No status key in this class
        /// reports the mesh contents, so callers get no confirmation from here.
        /// </summary>
        public virtual void MrMeshClear()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/meshClear", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends the field enable, while the status at /system/mr/status/meshMask and its callback
        /// use enabled. Code that reads the state back must use the status name, not the command's.
        /// </summary>
        public virtual void MrMeshMask(bool enable)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            // MrMeshMask(false) produces {"timestamp":T, "enable":false}; the boolean is written
            // unquoted.
            cmd = "{\"timestamp\":"+timestamp+", \"enable\":"+(enable).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/meshMask", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same shape as MrMeshMask at its own path. The result is observed through
        /// GetStatusMrMeshWireframe or the cbMrMeshWireframe callback.
        /// </summary>
        public virtual void MrMeshWireframe(bool enable)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"enable\":"+(enable).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/meshWireframe", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Timestamp-only. None of Broker's keys mention cinema, so no callback here corresponds to
        /// this command.
        /// </summary>
        public virtual void MrCinemaUpdatePosition()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/cinemaUpdatePosition", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Timestamp-only trigger. MrResetWhiteBalance writes the identical payload shape to a
        /// different path.
        /// </summary>
        public virtual void MrDetectWhiteBalance()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/detectWhiteBalance", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Shares the exact payload format of MrDetectWhiteBalance, so the key is the only thing
        /// that distinguishes a reset from a detect request.
        /// </summary>
        public virtual void MrResetWhiteBalance()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/resetWhiteBalance", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only writes the request. The id list lives at /system/mr/status/trackingIds and is read
        /// by GetStatusMrTrackingIds or delivered to cbMrTrackingIds, with no waiting in between.
        /// </summary>
        public virtual void MrRefreshTrackingIds()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/refreshTrackingIds", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Request-only, like MrRefreshTrackingIds. Profile data comes back through
        /// /system/mr/status/cameraProfiles, decoded by Runtime.Module1.ReadCameraProfiles in both
        /// GetStatusMrCameraProfiles and Broker.
        /// </summary>
        public virtual void MrLoadCameraProfiles()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/loadCameraProfiles", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Timestamp-only write to /system/mr/command/reloadDll. The method neither checks nor
        /// reports any outcome.
        /// </summary>
        public virtual void MrReloadDll()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/mr/command/reloadDll", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// First command under /system/graphics/rendering/command. It has no parameters, so the
        /// timestamp is the whole payload.
        /// </summary>
        public virtual void GraphicsRenderingResetProfile()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/rendering/command/resetProfile", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends the field name show. The fps figure itself is read from
        /// /system/graphics/rendering/status/clientFps as a double; there is no reportFps status.
        /// </summary>
        public virtual void GraphicsRenderingReportFps(bool show)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            // GraphicsRenderingReportFps(true) writes {"timestamp":T, "show":true}.
            cmd = "{\"timestamp\":"+timestamp+", \"show\":"+(show).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/rendering/command/reportFps", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Writes show, but the status at /system/graphics/vrView/status/show reports visible.
        /// GetStatusGraphicsVrViewShow therefore reads a different field name from the one sent
        /// here.
        /// </summary>
        public virtual void GraphicsVrViewShow(bool show)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"show\":"+(show).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/vrView/command/show", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends record. The status path /system/graphics/vrView/status/recordVideo answers with
        /// active, which GetStatusGraphicsVrViewRecordVideo reads.
        /// </summary>
        public virtual void GraphicsVrViewRecordVideo(bool record)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"record\":"+(record).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/vrView/command/recordVideo", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Request-only. The resulting file path is read back as filepath from
        /// /system/graphics/vrView/status/captureScreenshot; Broker's empty-value branch reports it
        /// as an empty string.
        /// </summary>
        public virtual void GraphicsVrViewCaptureScreenshot()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/vrView/command/captureScreenshot", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The command key ends in show, while the matching status key ends in visible, so the two
        /// paths do not share a last segment.
        /// </summary>
        public virtual void GraphicsVirtualDesktopShow(bool show)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"show\":"+(show).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/virtualDesktop/command/show", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Timestamp-only. No pose value is read or reported anywhere in this class.
        /// </summary>
        public virtual void GraphicsVirtualDesktopResetPose()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/virtualDesktop/command/resetPose", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Escapes path exactly as MrMeshSave does. The status at
        /// /system/graphics/debug/status/captureFrame also uses the field name path, unlike the
        /// vrView screenshot's filepath.
        /// </summary>
        public virtual void GraphicsDebugCaptureFrame(string path)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"path\":\""+JsonEncodedText.Encode(path ?? string.Empty).ToString()+"\"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/debug/command/captureFrame", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends show, which is read back as enabled from
        /// /system/graphics/debug/status/showOverlay.
        /// </summary>
        public virtual void GraphicsDebugShowOverlay(bool show)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"show\":"+(show).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/debug/command/showOverlay", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// true is written as "disable":true. The status comes back under the field name disabled
        /// at /system/graphics/debug/status/disableTimewarp.
        /// </summary>
        public virtual void GraphicsDebugDisableTimewarp(bool disable)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"disable\":"+(disable).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/debug/command/disableTimewarp", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Mirrors GraphicsDebugDisableTimewarp at its own path: both write a disable field and
        /// read back a disabled field.
        /// </summary>
        public virtual void GraphicsDebugDisableWarping(bool disable)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"disable\":"+(disable).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/debug/command/disableWarping", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Timestamp-only, at a debug path distinct from the vrView path used by
        /// GraphicsVrViewCaptureScreenshot. Broker handles no debug captureScreenshot status.
        /// </summary>
        public virtual void GraphicsDebugCaptureScreenshot()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/debug/command/captureScreenshot", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends record under debug. The status read back is active at
        /// /system/graphics/debug/status/recordVideo, separate from the vrView recording status.
        /// </summary>
        public virtual void GraphicsDebugRecordVideo(bool record)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"record\":"+(record).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/graphics/debug/command/recordVideo", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The only hands command here. It sends show, and its status returns enabled at
        /// /system/hands/status/showOverlay.
        /// </summary>
        public virtual void HandsShowOverlay(bool show)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"show\":"+(show).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/hands/command/showOverlay", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Timestamp-only trigger under /system/tracking/command. The method returns right after
        /// Set.
        /// </summary>
        public virtual void TrackingCalibrateHeadPose()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/tracking/command/calibrateHeadPose", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same payload and directory as TrackingCalibrateHeadPose; only the last path segment
        /// differs.
        /// </summary>
        public virtual void TrackingResetCalibration()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/tracking/command/resetCalibration", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Request-only. The address list is reported at /system/tracking/status/localIps and
        /// surfaces through GetStatusTrackingLocalIps or cbTrackingLocalIps.
        /// </summary>
        public virtual void TrackingRefreshLocalIps()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/tracking/command/refreshLocalIps", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Writes to the nested imu directory, /system/tracking/imu/command/reset, rather than the
        /// flat tracking command directory.
        /// </summary>
        public virtual void TrackingImuReset()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/tracking/imu/command/reset", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Uses the nested iotr directory under tracking. It is timestamp-only, like
        /// TrackingIotrCalibrateByMarker below.
        /// </summary>
        public virtual void TrackingIotrCalibratePitchRoll()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/tracking/iotr/command/calibratePitchRoll", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Shares the iotr command directory with TrackingIotrCalibratePitchRoll. Broker handles no
        /// iotr status key.
        /// </summary>
        public virtual void TrackingIotrCalibrateByMarker()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/tracking/iotr/command/calibrateByMarker", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Request-only. Tracker names come back at /system/tracking/lighthouse/status/trackers as
        /// a list read through Runtime.Module1.ReadStringList.
        /// </summary>
        public virtual void TrackingLighthouseRefreshTrackers()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/tracking/lighthouse/command/refreshTrackers", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Timestamp-only write in the lighthouse command directory. Nothing in this class reads a
        /// filter status.
        /// </summary>
        public virtual void TrackingLighthouseRefreshTrackingFilters()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/tracking/lighthouse/command/refreshTrackingFilters", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Timestamp-only eye command. The eye status keys this class exposes are tracking,
        /// ipdMeasurement, verticalAlignment, heatmap and heatmapOverlay.
        /// </summary>
        public virtual void EyesCalibrate()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/eyes/command/calibrate", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Payload shape is identical to EyesCalibrate; only the final path segment differs.
        /// </summary>
        public virtual void EyesCalibrateHmdPosition()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/eyes/command/calibrateHmdPosition", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends enable. The reported state at /system/eyes/status/tracking is enabled, and
        /// GetStatusEyesTracking returns null until that key holds parseable JSON with that field.
        /// </summary>
        public virtual void EyesTracking(bool enable)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"enable\":"+(enable).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/eyes/command/tracking", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The type is written as a bare number, so EyesMeasureIpd(1) gives "type":1. Results
        /// arrive as left and right doubles at /system/eyes/status/ipdMeasurement.
        /// </summary>
        public virtual void EyesMeasureIpd(long type)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"type\":"+type+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/eyes/command/measureIpd", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Enable flag written to /system/eyes/command/heatmap. The status at
        /// /system/eyes/status/heatmap reports enabled.
        /// </summary>
        public virtual void EyesHeatmap(bool enable)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"enable\":"+(enable).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/eyes/command/heatmap", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Writes a different path from EyesHeatmap, and nothing here ties the overlay flag to the
        /// heatmap flag.
        /// </summary>
        public virtual void EyesHeatmapOverlay(bool enable)
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+", \"enable\":"+(enable).ToString().ToLower()+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/eyes/command/heatmapOverlay", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Timestamp-only. Unlike the heatmap toggles, it has no status value to read back.
        /// </summary>
        public virtual void EyesHeatmapClear()
        {
            string cmd = null;
            DateTime now = DateTime.Now;
            long timestamp = now.Ticks;
            cmd = "{\"timestamp\":"+timestamp+"}";
            registryClone.Set(RegistrySource.Runtime, "/system/eyes/command/heatmapClear", cmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Stores the callback and replaces any earlier one; passing null stops delivery. Broker
        /// calls it for /runtime/system/global/status/openVrMode with (timestamp, active), or with
        /// (0, false) when the value is empty. No command method writes an openVrMode key.
        /// </summary>
        public virtual void SubscribeGlobalOpenVrMode(GlobalOpenVrModeCb statusCb)
        {
            this.cbGlobalOpenVrMode = statusCb;
        }

        /// <summary>
        /// Broker calls it with (timestamp, type, message) for the notify status; an empty value
        /// gives (0, 0, "").
        /// </summary>
        public virtual void SubscribeNotificationNotify(NotificationNotifyCb statusCb)
        {
            this.cbNotificationNotify = statusCb;
        }

        /// <summary>
        /// The callback receives timestamp, executable, workingDirectory, pid, productName,
        /// productVersion, companyName and cmdArgs in that order. An empty value delivers zeros,
        /// empty strings and an empty list.
        /// </summary>
        public virtual void SubscribeNotificationProcessInfo(NotificationProcessInfoCb statusCb)
        {
            this.cbNotificationProcessInfo = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, running, error); an empty status value gives (0, false, "").
        /// </summary>
        public virtual void SubscribeMrCamera(MrCameraCb statusCb)
        {
            this.cbMrCamera = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, enabled) for the mesh mask status.
        /// </summary>
        public virtual void SubscribeMrMeshMask(MrMeshMaskCb statusCb)
        {
            this.cbMrMeshMask = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, enabled) for the wireframe status; an empty value gives (0, false).
        /// </summary>
        public virtual void SubscribeMrMeshWireframe(MrMeshWireframeCb statusCb)
        {
            this.cbMrMeshWireframe = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, ids). An empty status value yields a new empty list rather than
        /// null.
        /// </summary>
        public virtual void SubscribeMrTrackingIds(MrTrackingIdsCb statusCb)
        {
            this.cbMrTrackingIds = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, profiles) as a List&lt;CameraProfile&gt;, or an empty list for an
        /// empty value.
        /// </summary>
        public virtual void SubscribeMrCameraProfiles(MrCameraProfilesCb statusCb)
        {
            this.cbMrCameraProfiles = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, height, width), with height before width; an empty value gives
        /// three zeros.
        /// </summary>
        public virtual void SubscribeGraphicsRenderingRecommendedResolution(GraphicsRenderingRecommendedResolutionCb statusCb)
        {
            this.cbGraphicsRenderingRecommendedResolution = statusCb;
        }

        /// <summary>
        /// Same argument order as the recommended resolution callback: timestamp, height, width.
        /// </summary>
        public virtual void SubscribeGraphicsRenderingRenderedResolution(GraphicsRenderingRenderedResolutionCb statusCb)
        {
            this.cbGraphicsRenderingRenderedResolution = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, fps) with fps as a double; an empty value reports 0.
        /// </summary>
        public virtual void SubscribeGraphicsRenderingClientFps(GraphicsRenderingClientFpsCb statusCb)
        {
            this.cbGraphicsRenderingClientFps = statusCb;
        }

        /// <summary>
        /// Foveated recommended resolution, again ordered (timestamp, height, width).
        /// </summary>
        public virtual void SubscribeGraphicsFoveatedRenderingRecommendedResolution(GraphicsFoveatedRenderingRecommendedResolutionCb statusCb)
        {
            this.cbGraphicsFoveatedRenderingRecommendedResolution = statusCb;
        }

        /// <summary>
        /// Foveated rendered resolution, ordered (timestamp, height, width).
        /// </summary>
        public virtual void SubscribeGraphicsFoveatedRenderingRenderedResolution(GraphicsFoveatedRenderingRenderedResolutionCb statusCb)
        {
            this.cbGraphicsFoveatedRenderingRenderedResolution = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, supported) for foveated rendering.
        /// </summary>
        public virtual void SubscribeGraphicsFoveatedRenderingSupported(GraphicsFoveatedRenderingSupportedCb statusCb)
        {
            this.cbGraphicsFoveatedRenderingSupported = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, factor) as a double; an empty value reports a factor of 0.
        /// </summary>
        public virtual void SubscribeGraphicsUpscalingFactor(GraphicsUpscalingFactorCb statusCb)
        {
            this.cbGraphicsUpscalingFactor = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, supported) for upscaling.
        /// </summary>
        public virtual void SubscribeGraphicsUpscalingSupported(GraphicsUpscalingSupportedCb statusCb)
        {
            this.cbGraphicsUpscalingSupported = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, supported) from the graphics image colorCorrectionSupported key.
        /// </summary>
        public virtual void SubscribeGraphicsImageColorCorrectionSupported(GraphicsImageColorCorrectionSupportedCb statusCb)
        {
            this.cbGraphicsImageColorCorrectionSupported = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, visible) from the vrView show status.
        /// </summary>
        public virtual void SubscribeGraphicsVrViewShow(GraphicsVrViewShowCb statusCb)
        {
            this.cbGraphicsVrViewShow = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, filepath). The filepath is null when the JSON holds null, because
        /// GetString returns null for a JSON null.
        /// </summary>
        public virtual void SubscribeGraphicsVrViewCaptureScreenshot(GraphicsVrViewCaptureScreenshotCb statusCb)
        {
            this.cbGraphicsVrViewCaptureScreenshot = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, active) for vrView recording.
        /// </summary>
        public virtual void SubscribeGraphicsVrViewRecordVideo(GraphicsVrViewRecordVideoCb statusCb)
        {
            this.cbGraphicsVrViewRecordVideo = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, supported) for vrView warping.
        /// </summary>
        public virtual void SubscribeGraphicsVrViewWarpingSupported(GraphicsVrViewWarpingSupportedCb statusCb)
        {
            this.cbGraphicsVrViewWarpingSupported = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, visible) for the virtual desktop.
        /// </summary>
        public virtual void SubscribeGraphicsVirtualDesktopVisible(GraphicsVirtualDesktopVisibleCb statusCb)
        {
            this.cbGraphicsVirtualDesktopVisible = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, supported) for the virtual desktop.
        /// </summary>
        public virtual void SubscribeGraphicsVirtualDesktopSupported(GraphicsVirtualDesktopSupportedCb statusCb)
        {
            this.cbGraphicsVirtualDesktopSupported = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, path) from the debug captureFrame status.
        /// </summary>
        public virtual void SubscribeGraphicsDebugCaptureFrame(GraphicsDebugCaptureFrameCb statusCb)
        {
            this.cbGraphicsDebugCaptureFrame = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, enabled) for the debug overlay.
        /// </summary>
        public virtual void SubscribeGraphicsDebugShowOverlay(GraphicsDebugShowOverlayCb statusCb)
        {
            this.cbGraphicsDebugShowOverlay = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, disabled) for timewarp.
        /// </summary>
        public virtual void SubscribeGraphicsDebugDisableTimewarp(GraphicsDebugDisableTimewarpCb statusCb)
        {
            this.cbGraphicsDebugDisableTimewarp = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, disabled) for warping.
        /// </summary>
        public virtual void SubscribeGraphicsDebugDisableWarping(GraphicsDebugDisableWarpingCb statusCb)
        {
            this.cbGraphicsDebugDisableWarping = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, active) for debug recording.
        /// </summary>
        public virtual void SubscribeGraphicsDebugRecordVideo(GraphicsDebugRecordVideoCb statusCb)
        {
            this.cbGraphicsDebugRecordVideo = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, status) with status as a string; an empty value gives "".
        /// </summary>
        public virtual void SubscribeHandsTrackingStatus(HandsTrackingStatusCb statusCb)
        {
            this.cbHandsTrackingStatus = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, devices) as a string list.
        /// </summary>
        public virtual void SubscribeHandsLeapDevices(HandsLeapDevicesCb statusCb)
        {
            this.cbHandsLeapDevices = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, enabled) for the hands overlay.
        /// </summary>
        public virtual void SubscribeHandsShowOverlay(HandsShowOverlayCb statusCb)
        {
            this.cbHandsShowOverlay = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, ips) as a string list.
        /// </summary>
        public virtual void SubscribeTrackingLocalIps(TrackingLocalIpsCb statusCb)
        {
            this.cbTrackingLocalIps = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, trackers) as a string list.
        /// </summary>
        public virtual void SubscribeTrackingLighthouseTrackers(TrackingLighthouseTrackersCb statusCb)
        {
            this.cbTrackingLighthouseTrackers = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, enabled) for eye tracking.
        /// </summary>
        public virtual void SubscribeEyesTracking(EyesTrackingCb statusCb)
        {
            this.cbEyesTracking = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, left, right) as doubles; an empty value gives 0 for both.
        /// </summary>
        public virtual void SubscribeEyesIpdMeasurement(EyesIpdMeasurementCb statusCb)
        {
            this.cbEyesIpdMeasurement = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, offsetX, offsetY, state): two doubles, then a long.
        /// </summary>
        public virtual void SubscribeEyesVerticalAlignment(EyesVerticalAlignmentCb statusCb)
        {
            this.cbEyesVerticalAlignment = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, enabled) for the heatmap.
        /// </summary>
        public virtual void SubscribeEyesHeatmap(EyesHeatmapCb statusCb)
        {
            this.cbEyesHeatmap = statusCb;
        }

        /// <summary>
        /// Receives (timestamp, enabled) for the heatmap overlay, the last key Broker checks.
        /// </summary>
        public virtual void SubscribeEyesHeatmapOverlay(EyesHeatmapOverlayCb statusCb)
        {
            this.cbEyesHeatmapOverlay = statusCb;
        }

        /// <summary>
        /// Reads the current value once per call instead of waiting for Broker. active comes back
        /// null when the key is missing, unparsable, lacks an active field or holds a non-boolean
        /// there. For example, {"timestamp":5,"active":true} gives true, while {"active":"yes"}
        /// gives null.
        /// </summary>
        public virtual void GetStatusGlobalOpenVrMode(out bool? active)
        {
            // Stays null if Get or Parse throws. The second block then turns that into a null
            // result via the NullReferenceException from _d.RootElement.
            JsonDocument _d = null;
            string _result = null;
            // Any exception here is swallowed: one from Get itself, an ArgumentNullException from
            // JsonDocument.Parse when Get returns null, or a JsonException for an empty or
            // malformed string.
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/global/status/openVrMode");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            // Field extraction sits in its own try, so a missing or mistyped field yields null for
            // just that out value instead of failing the whole read.
            try
            {
                var rootElement = _d.RootElement;
                var activeKey = "active";
                // GetProperty throws KeyNotFoundException when the field is absent, and
                // InvalidOperationException when the root is not an object, such as a bare array.
                var activeVal = rootElement.GetProperty(activeKey);
                // GetBoolean accepts only JSON true or false. The string "true" or the number 1
                // throws InvalidOperationException and ends as null.
                active = activeVal.GetBoolean();
            }
            catch (Exception)
            {
                active = null;
            }
            // Reached on every path because both try blocks catch everything. The parsed document
            // is not kept between calls.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Unpacks type and message independently: {"type":2} gives type 2 and message null,
        /// because the message lookup fails on its own.
        /// </summary>
        public virtual void GetStatusNotificationNotify(out long? type, out string message)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/notification/status/notify");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var typeKey = "type";
                var typeVal = rootElement.GetProperty(typeKey);
                // GetInt64 throws FormatException for a number that does not fit a long exactly,
                // such as 2.5, so a fractional type reads as null.
                type = typeVal.GetInt64();
            }
            catch (Exception)
            {
                type = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var messageKey = "message";
                var messageVal = rootElement.GetProperty(messageKey);
                // GetString returns null for a JSON null and throws for numbers or booleans, so
                // message is null both when absent and when explicitly null.
                message = messageVal.GetString();
            }
            catch (Exception)
            {
                message = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Fills seven out values from seven independent try blocks over one parsed document. With
        /// no document at all, the six scalar outputs become null and cmdArgs becomes an empty
        /// list.
        /// </summary>
        public virtual void GetStatusNotificationProcessInfo(out string executable, out string workingDirectory, out long? pid, out string productName, out string productVersion, out string companyName, out List<string> cmdArgs)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/notification/status/processInfo");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var executableKey = "executable";
                var executableVal = rootElement.GetProperty(executableKey);
                // A non-string executable, such as a number, throws InvalidOperationException and
                // leaves executable null while the later fields are still attempted.
                executable = executableVal.GetString();
            }
            catch (Exception)
            {
                executable = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var workingDirectoryKey = "workingDirectory";
                var workingDirectoryVal = rootElement.GetProperty(workingDirectoryKey);
                workingDirectory = workingDirectoryVal.GetString();
            }
            catch (Exception)
            {
                workingDirectory = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var pidKey = "pid";
                var pidVal = rootElement.GetProperty(pidKey);
                // pid must be an integral JSON number: 1234 works, while "1234" as a string yields
                // null.
                pid = pidVal.GetInt64();
            }
            catch (Exception)
            {
                pid = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var productNameKey = "productName";
                var productNameVal = rootElement.GetProperty(productNameKey);
                productName = productNameVal.GetString();
            }
            catch (Exception)
            {
                productName = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var productVersionKey = "productVersion";
                var productVersionVal = rootElement.GetProperty(productVersionKey);
                productVersion = productVersionVal.GetString();
            }
            catch (Exception)
            {
                productVersion = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var companyNameKey = "companyName";
                var companyNameVal = rootElement.GetProperty(companyNameKey);
                companyName = companyNameVal.GetString();
            }
            catch (Exception)
            {
                companyName = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var cmdArgsKey = "cmdArgs";
                var cmdArgsVal = rootElement.GetProperty(cmdArgsKey);
                // Runtime.Module1.ReadStringList builds the list. Any exception it or GetProperty
                // throws is replaced by an empty list, never null.
                cmdArgs = Runtime.Module1.ReadStringList(cmdArgsVal);
            }
            catch (Exception)
            {
                // Lists default to an empty List with capacity 0, so callers can iterate without a
                // null check, while the scalar outputs need one.
                cmdArgs = new List<string>(0);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// running and error are decoded separately, so {"running":false} yields running false and
        /// error null.
        /// </summary>
        public virtual void GetStatusMrCamera(out bool? running, out string error)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/mr/status/camera");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var runningKey = "running";
                var runningVal = rootElement.GetProperty(runningKey);
                running = runningVal.GetBoolean();
            }
            catch (Exception)
            {
                running = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var errorKey = "error";
                var errorVal = rootElement.GetProperty(errorKey);
                error = errorVal.GetString();
            }
            catch (Exception)
            {
                error = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads enabled from /system/mr/status/meshMask. A document without that field, or with a
        /// non-boolean there, gives null.
        /// </summary>
        public virtual void GetStatusMrMeshMask(out bool? enabled)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/mr/status/meshMask");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var enabledKey = "enabled";
                var enabledVal = rootElement.GetProperty(enabledKey);
                enabled = enabledVal.GetBoolean();
            }
            catch (Exception)
            {
                enabled = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same shape as GetStatusMrMeshMask; only the status path differs.
        /// </summary>
        public virtual void GetStatusMrMeshWireframe(out bool? enabled)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/mr/status/meshWireframe");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var enabledKey = "enabled";
                var enabledVal = rootElement.GetProperty(enabledKey);
                enabled = enabledVal.GetBoolean();
            }
            catch (Exception)
            {
                enabled = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns an empty list, not null, for every failure, from a missing key to a malformed
        /// ids field.
        /// </summary>
        public virtual void GetStatusMrTrackingIds(out List<string> ids)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/mr/status/trackingIds");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var idsKey = "ids";
                var idsVal = rootElement.GetProperty(idsKey);
                ids = Runtime.Module1.ReadStringList(idsVal);
            }
            catch (Exception)
            {
                ids = new List<string>(0);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Decoding is delegated to Runtime.Module1.ReadCameraProfiles. A failure there or earlier
        /// returns an empty List&lt;CameraProfile&gt;.
        /// </summary>
        public virtual void GetStatusMrCameraProfiles(out List<CameraProfile> profiles)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/mr/status/cameraProfiles");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var profilesKey = "profiles";
                var profilesVal = rootElement.GetProperty(profilesKey);
                profiles = Runtime.Module1.ReadCameraProfiles(profilesVal);
            }
            catch (Exception)
            {
                profiles = new List<CameraProfile>(0);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The out order is height, then width. {"width":1920,"height":1080} gives height 1080 and
        /// width 1920, because each field is found by name, not position.
        /// </summary>
        public virtual void GetStatusGraphicsRenderingRecommendedResolution(out long? height, out long? width)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/rendering/status/recommendedResolution");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var heightKey = "height";
                var heightVal = rootElement.GetProperty(heightKey);
                height = heightVal.GetInt64();
            }
            catch (Exception)
            {
                height = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var widthKey = "width";
                var widthVal = rootElement.GetProperty(widthKey);
                width = widthVal.GetInt64();
            }
            catch (Exception)
            {
                width = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same parsing as the recommended resolution getter. Zero or negative values pass through
        /// unchanged, since nothing here checks ranges.
        /// </summary>
        public virtual void GetStatusGraphicsRenderingRenderedResolution(out long? height, out long? width)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/rendering/status/renderedResolution");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var heightKey = "height";
                var heightVal = rootElement.GetProperty(heightKey);
                height = heightVal.GetInt64();
            }
            catch (Exception)
            {
                height = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var widthKey = "width";
                var widthVal = rootElement.GetProperty(widthKey);
                width = widthVal.GetInt64();
            }
            catch (Exception)
            {
                width = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// GetDouble also accepts integral numbers, so {"fps":90} gives 90.0, while a string such
        /// as "90" yields null.
        /// </summary>
        public virtual void GetStatusGraphicsRenderingClientFps(out double? fps)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/rendering/status/clientFps");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var fpsKey = "fps";
                var fpsVal = rootElement.GetProperty(fpsKey);
                fps = fpsVal.GetDouble();
            }
            catch (Exception)
            {
                fps = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same height and width reading as the rendering resolution getters, but under
        /// /system/graphics/foveatedRendering/status.
        /// </summary>
        public virtual void GetStatusGraphicsFoveatedRenderingRecommendedResolution(out long? height, out long? width)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/foveatedRendering/status/recommendedResolution");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var heightKey = "height";
                var heightVal = rootElement.GetProperty(heightKey);
                height = heightVal.GetInt64();
            }
            catch (Exception)
            {
                height = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var widthKey = "width";
                var widthVal = rootElement.GetProperty(widthKey);
                width = widthVal.GetInt64();
            }
            catch (Exception)
            {
                width = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads renderedResolution under foveatedRendering. A missing width still leaves a valid
        /// height, and the reverse.
        /// </summary>
        public virtual void GetStatusGraphicsFoveatedRenderingRenderedResolution(out long? height, out long? width)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/foveatedRendering/status/renderedResolution");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var heightKey = "height";
                var heightVal = rootElement.GetProperty(heightKey);
                height = heightVal.GetInt64();
            }
            catch (Exception)
            {
                height = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var widthKey = "width";
                var widthVal = rootElement.GetProperty(widthKey);
                width = widthVal.GetInt64();
            }
            catch (Exception)
            {
                width = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Has three outcomes: true, false, or null when the support value cannot be read; null is
        /// kept distinct from false.
        /// </summary>
        public virtual void GetStatusGraphicsFoveatedRenderingSupported(out bool? supported)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/foveatedRendering/status/supported");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var supportedKey = "supported";
                var supportedVal = rootElement.GetProperty(supportedKey);
                supported = supportedVal.GetBoolean();
            }
            catch (Exception)
            {
                supported = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the factor as a double: 1.5 stays 1.5, and an integer 2 comes back as 2.0.
        /// </summary>
        public virtual void GetStatusGraphicsUpscalingFactor(out double? factor)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/upscaling/status/factor");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var factorKey = "factor";
                var factorVal = rootElement.GetProperty(factorKey);
                factor = factorVal.GetDouble();
            }
            catch (Exception)
            {
                factor = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads supported from the upscaling status path; any read or type failure gives null.
        /// </summary>
        public virtual void GetStatusGraphicsUpscalingSupported(out bool? supported)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/upscaling/status/supported");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var supportedKey = "supported";
                var supportedVal = rootElement.GetProperty(supportedKey);
                supported = supportedVal.GetBoolean();
            }
            catch (Exception)
            {
                supported = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The path /system/graphics/image/status/colorCorrectionSupported is the only image key in
        /// this class; the field read is supported.
        /// </summary>
        public virtual void GetStatusGraphicsImageColorCorrectionSupported(out bool? supported)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/image/status/colorCorrectionSupported");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var supportedKey = "supported";
                var supportedVal = rootElement.GetProperty(supportedKey);
                supported = supportedVal.GetBoolean();
            }
            catch (Exception)
            {
                supported = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads visible, not show, even though the status key ends in show.
        /// </summary>
        public virtual void GetStatusGraphicsVrViewShow(out bool? visible)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/vrView/status/show");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var visibleKey = "visible";
                var visibleVal = rootElement.GetProperty(visibleKey);
                visible = visibleVal.GetBoolean();
            }
            catch (Exception)
            {
                visible = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns filepath as a string, or null when it is absent, null in the JSON, or of another
        /// type.
        /// </summary>
        public virtual void GetStatusGraphicsVrViewCaptureScreenshot(out string filepath)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/vrView/status/captureScreenshot");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var filepathKey = "filepath";
                var filepathVal = rootElement.GetProperty(filepathKey);
                filepath = filepathVal.GetString();
            }
            catch (Exception)
            {
                filepath = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads active from the vrView recording status.
        /// </summary>
        public virtual void GetStatusGraphicsVrViewRecordVideo(out bool? active)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/vrView/status/recordVideo");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var activeKey = "active";
                var activeVal = rootElement.GetProperty(activeKey);
                active = activeVal.GetBoolean();
            }
            catch (Exception)
            {
                active = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads supported from /system/graphics/vrView/status/warpingSupported.
        /// </summary>
        public virtual void GetStatusGraphicsVrViewWarpingSupported(out bool? supported)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/vrView/status/warpingSupported");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var supportedKey = "supported";
                var supportedVal = rootElement.GetProperty(supportedKey);
                supported = supportedVal.GetBoolean();
            }
            catch (Exception)
            {
                supported = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads visible from the virtual desktop status; its command counterpart writes to a path
        /// ending in show.
        /// </summary>
        public virtual void GetStatusGraphicsVirtualDesktopVisible(out bool? visible)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/virtualDesktop/status/visible");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var visibleKey = "visible";
                var visibleVal = rootElement.GetProperty(visibleKey);
                visible = visibleVal.GetBoolean();
            }
            catch (Exception)
            {
                visible = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads supported for the virtual desktop.
        /// </summary>
        public virtual void GetStatusGraphicsVirtualDesktopSupported(out bool? supported)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/virtualDesktop/status/supported");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var supportedKey = "supported";
                var supportedVal = rootElement.GetProperty(supportedKey);
                supported = supportedVal.GetBoolean();
            }
            catch (Exception)
            {
                supported = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads path as a string, using the same field name GraphicsDebugCaptureFrame sends.
        /// </summary>
        public virtual void GetStatusGraphicsDebugCaptureFrame(out string path)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/debug/status/captureFrame");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var pathKey = "path";
                var pathVal = rootElement.GetProperty(pathKey);
                path = pathVal.GetString();
            }
            catch (Exception)
            {
                path = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads enabled for the debug overlay, even though the command sends show.
        /// </summary>
        public virtual void GetStatusGraphicsDebugShowOverlay(out bool? enabled)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/debug/status/showOverlay");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var enabledKey = "enabled";
                var enabledVal = rootElement.GetProperty(enabledKey);
                enabled = enabledVal.GetBoolean();
            }
            catch (Exception)
            {
                enabled = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads disabled from the timewarp status; a missing field and a JSON null both give null.
        /// </summary>
        public virtual void GetStatusGraphicsDebugDisableTimewarp(out bool? disabled)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/debug/status/disableTimewarp");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var disabledKey = "disabled";
                var disabledVal = rootElement.GetProperty(disabledKey);
                disabled = disabledVal.GetBoolean();
            }
            catch (Exception)
            {
                disabled = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads disabled from the warping status, with the same failure handling as the timewarp
        /// getter.
        /// </summary>
        public virtual void GetStatusGraphicsDebugDisableWarping(out bool? disabled)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/debug/status/disableWarping");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var disabledKey = "disabled";
                var disabledVal = rootElement.GetProperty(disabledKey);
                disabled = disabledVal.GetBoolean();
            }
            catch (Exception)
            {
                disabled = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads active from the debug recording status, separate from the vrView recording key.
        /// </summary>
        public virtual void GetStatusGraphicsDebugRecordVideo(out bool? active)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/graphics/debug/status/recordVideo");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var activeKey = "active";
                var activeVal = rootElement.GetProperty(activeKey);
                active = activeVal.GetBoolean();
            }
            catch (Exception)
            {
                active = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads status as a string. No command method here writes a hands trackingStatus key.
        /// </summary>
        public virtual void GetStatusHandsTrackingStatus(out string status)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/hands/status/trackingStatus");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var statusKey = "status";
                var statusVal = rootElement.GetProperty(statusKey);
                status = statusVal.GetString();
            }
            catch (Exception)
            {
                status = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads devices as a string list; every failure gives an empty list.
        /// </summary>
        public virtual void GetStatusHandsLeapDevices(out List<string> devices)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/hands/status/leapDevices");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var devicesKey = "devices";
                var devicesVal = rootElement.GetProperty(devicesKey);
                devices = Runtime.Module1.ReadStringList(devicesVal);
            }
            catch (Exception)
            {
                devices = new List<string>(0);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads enabled from the hands overlay status.
        /// </summary>
        public virtual void GetStatusHandsShowOverlay(out bool? enabled)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/hands/status/showOverlay");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var enabledKey = "enabled";
                var enabledVal = rootElement.GetProperty(enabledKey);
                enabled = enabledVal.GetBoolean();
            }
            catch (Exception)
            {
                enabled = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads ips as a string list from /system/tracking/status/localIps; failures give an empty
        /// list.
        /// </summary>
        public virtual void GetStatusTrackingLocalIps(out List<string> ips)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/tracking/status/localIps");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var ipsKey = "ips";
                var ipsVal = rootElement.GetProperty(ipsKey);
                ips = Runtime.Module1.ReadStringList(ipsVal);
            }
            catch (Exception)
            {
                ips = new List<string>(0);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads trackers from the lighthouse status, nested one directory deeper than the other
        /// tracking status.
        /// </summary>
        public virtual void GetStatusTrackingLighthouseTrackers(out List<string> trackers)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/tracking/lighthouse/status/trackers");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var trackersKey = "trackers";
                var trackersVal = rootElement.GetProperty(trackersKey);
                trackers = Runtime.Module1.ReadStringList(trackersVal);
            }
            catch (Exception)
            {
                trackers = new List<string>(0);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads enabled from /system/eyes/status/tracking.
        /// </summary>
        public virtual void GetStatusEyesTracking(out bool? enabled)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/eyes/status/tracking");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var enabledKey = "enabled";
                var enabledVal = rootElement.GetProperty(enabledKey);
                enabled = enabledVal.GetBoolean();
            }
            catch (Exception)
            {
                enabled = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// left and right are read independently, so {"left":31.5} gives left 31.5 and right null.
        /// </summary>
        public virtual void GetStatusEyesIpdMeasurement(out double? left, out double? right)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/eyes/status/ipdMeasurement");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var leftKey = "left";
                var leftVal = rootElement.GetProperty(leftKey);
                left = leftVal.GetDouble();
            }
            catch (Exception)
            {
                left = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var rightKey = "right";
                var rightVal = rootElement.GetProperty(rightKey);
                right = rightVal.GetDouble();
            }
            catch (Exception)
            {
                right = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads three independent fields: offsetX and offsetY as doubles and state as an integral
        /// long. {"offsetX":0.2,"offsetY":-0.1,"state":1} gives 0.2, -0.1 and 1.
        /// </summary>
        public virtual void GetStatusEyesVerticalAlignment(out double? offsetX, out double? offsetY, out long? state)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/eyes/status/verticalAlignment");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var offsetXKey = "offsetX";
                var offsetXVal = rootElement.GetProperty(offsetXKey);
                offsetX = offsetXVal.GetDouble();
            }
            catch (Exception)
            {
                offsetX = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var offsetYKey = "offsetY";
                var offsetYVal = rootElement.GetProperty(offsetYKey);
                offsetY = offsetYVal.GetDouble();
            }
            catch (Exception)
            {
                offsetY = null;
            }
            try
            {
                var rootElement = _d.RootElement;
                var stateKey = "state";
                var stateVal = rootElement.GetProperty(stateKey);
                // A fractional state such as 1.5 fails GetInt64 and yields null, while the two
                // offsets are unaffected.
                state = stateVal.GetInt64();
            }
            catch (Exception)
            {
                state = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads enabled from /system/eyes/status/heatmap.
        /// </summary>
        public virtual void GetStatusEyesHeatmap(out bool? enabled)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/eyes/status/heatmap");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var enabledKey = "enabled";
                var enabledVal = rootElement.GetProperty(enabledKey);
                enabled = enabledVal.GetBoolean();
            }
            catch (Exception)
            {
                enabled = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads enabled from the heatmap overlay status, the last getter in this class.
        /// </summary>
        public virtual void GetStatusEyesHeatmapOverlay(out bool? enabled)
        {
            JsonDocument _d = null;
            string _result = null;
            try
            {
                _result = registryClone.Get(RegistrySource.Runtime, "/system/eyes/status/heatmapOverlay");
                _d = JsonDocument.Parse(_result);
            }
            catch (Exception)
            {
            }
            try
            {
                var rootElement = _d.RootElement;
                var enabledKey = "enabled";
                var enabledVal = rootElement.GetProperty(enabledKey);
                enabled = enabledVal.GetBoolean();
            }
            catch (Exception)
            {
                enabled = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Dispatch target for the subscriber. It compares key against each
        /// /runtime/system/.../status/... path with ordinal string equality and, on a match,
        /// forwards the decoded value to that topic's callback. The checks are separate ifs rather
        /// than else-ifs, so every comparison runs on every call even after a match. An unknown key
        /// passes through all of them and does nothing.
        /// </summary>
        private void Broker(string key, string val)
        {
            // Keys here carry a /runtime prefix that the Get and Set paths lack; those calls pass
            // RegistrySource.Runtime separately instead.
            if ((key == "/runtime/system/global/status/openVrMode"))
            {
                // An empty value is handled before parsing, because JsonDocument.Parse would throw
                // on it. The callback instead gets timestamp 0 and false.
                if ((val == ""))
                {
                    if ((this.cbGlobalOpenVrMode != null))
                    {
                        this.cbGlobalOpenVrMode(0L, false);
                    }
                }
                else
                {
                    // default(JsonDocumentOptions) behaves like the default options: maximum depth
                    // 64, and no comments or trailing commas allowed.
                    var options = default(JsonDocumentOptions);
                    // Parse runs before the callback null check, so a value that is not valid JSON
                    // throws JsonException out of Broker even when nothing is subscribed. No
                    // branch here catches exceptions.
                    var doc = JsonDocument.Parse(val, options);
                    if ((this.cbGlobalOpenVrMode != null))
                    {
                        // The slot is copied into a local after the null check, and the local is
                        // what gets invoked.
                        var cb = this.cbGlobalOpenVrMode;
                        var elem0 = doc.RootElement;
                        var tsKey = "timestamp";
                        var tsVal = elem0.GetProperty(tsKey);
                        // Status payloads must carry a timestamp. Unlike in the GetStatus methods,
                        // a missing field here throws KeyNotFoundException out of Broker instead
                        // of becoming null.
                        var ts = tsVal.GetInt64();
                        var elem1 = doc.RootElement;
                        var activeKey = "active";
                        var activeVal = elem1.GetProperty(activeKey);
                        // GetBoolean throws for anything but a JSON boolean, so
                        // {"timestamp":7,"active":1} aborts the dispatch.
                        var active = activeVal.GetBoolean();
                        // For example, {"timestamp":7,"active":true} calls the callback with (7,
                        // true).
                        cb(ts, active);
                    }
                }
            }
            // Same pattern for the notify status. The empty branch passes (0, 0, ""), while a JSON
            // null message reaches the callback as null.
            if ((key == "/runtime/system/notification/status/notify"))
            {
                if ((val == ""))
                {
                    if ((this.cbNotificationNotify != null))
                    {
                        this.cbNotificationNotify(0L, 0L, "");
                    }
                }
                else
                {
                    var options0 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options0);
                    if ((this.cbNotificationNotify != null))
                    {
                        var cb0 = this.cbNotificationNotify;
                        var elem2 = doc.RootElement;
                        var tsKey0 = "timestamp";
                        var tsVal0 = elem2.GetProperty(tsKey0);
                        var ts0 = tsVal0.GetInt64();
                        var elem3 = doc.RootElement;
                        var typeKey = "type";
                        var typeVal = elem3.GetProperty(typeKey);
                        var type = typeVal.GetInt64();
                        var elem4 = doc.RootElement;
                        var messageKey = "message";
                        var messageVal = elem4.GetProperty(messageKey);
                        // GetString throws for a numeric or boolean message, which ends the whole
                        // dispatch before the callback runs.
                        var message = messageVal.GetString();
                        cb0(ts0, type, message);
                    }
                }
            }
            // processInfo is the widest payload: eight values, all of which must be present and
            // correctly typed before the callback runs.
            if ((key == "/runtime/system/notification/status/processInfo"))
            {
                if ((val == ""))
                {
                    // Unlike the scalar topics, the empty branch builds named locals, so the
                    // callback still gets an empty List<string> for cmdArgs and empty strings for
                    // the text fields.
                    if ((this.cbNotificationProcessInfo != null))
                    {
                        var cb1 = this.cbNotificationProcessInfo;
                        var cmdArgs = new System.Collections.Generic.List<string>(0);
                        var executable = "";
                        var workingDirectory = "";
                        var productName = "";
                        var productVersion = "";
                        var companyName = "";
                        // Argument order follows GetStatusNotificationProcessInfo's out
                        // parameters, with timestamp first; pid sits fourth, between
                        // workingDirectory and productName.
                        cb1(0L, executable, workingDirectory, 0L, productName, productVersion, companyName, cmdArgs);
                    }
                }
                else
                {
                    var options1 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options1);
                    if ((this.cbNotificationProcessInfo != null))
                    {
                        var cb2 = this.cbNotificationProcessInfo;
                        var elem5 = doc.RootElement;
                        var tsKey1 = "timestamp";
                        var tsVal1 = elem5.GetProperty(tsKey1);
                        var ts1 = tsVal1.GetInt64();
                        var elem6 = doc.RootElement;
                        var executableKey = "executable";
                        var executableVal = elem6.GetProperty(executableKey);
                        var executable0 = executableVal.GetString();
                        var elem7 = doc.RootElement;
                        var workingDirectoryKey = "workingDirectory";
                        var workingDirectoryVal = elem7.GetProperty(workingDirectoryKey);
                        var workingDirectory0 = workingDirectoryVal.GetString();
                        var elem8 = doc.RootElement;
                        var pidKey = "pid";
                        var pidVal = elem8.GetProperty(pidKey);
                        // pid must be an integral number. A missing or fractional pid throws here,
                        // and none of the eight values is delivered.
                        var pid = pidVal.GetInt64();
                        var elem9 = doc.RootElement;
                        var productNameKey = "productName";
                        var productNameVal = elem9.GetProperty(productNameKey);
                        var productName0 = productNameVal.GetString();
                        var elem10 = doc.RootElement;
                        var productVersionKey = "productVersion";
                        var productVersionVal = elem10.GetProperty(productVersionKey);
                        var productVersion0 = productVersionVal.GetString();
                        var elem11 = doc.RootElement;
                        var companyNameKey = "companyName";
                        var companyNameVal = elem11.GetProperty(companyNameKey);
                        var companyName0 = companyNameVal.GetString();
                        var elem12 = doc.RootElement;
                        var cmdArgsKey = "cmdArgs";
                        var cmdArgsVal = elem12.GetProperty(cmdArgsKey);
                        // Any exception from Runtime.Module1.ReadStringList propagates out of
                        // Broker here, whereas the GetStatus version replaces it with an empty
                        // list.
                        var cmdArgs0 = Runtime.Module1.ReadStringList(cmdArgsVal);
                        cb2(ts1, executable0, workingDirectory0, pid, productName0, productVersion0, companyName0, cmdArgs0);
                    }
                }
            }
            // error is read with GetString, so a JSON null error reaches the callback as null,
            // while the empty-value branch sends "".
            if ((key == "/runtime/system/mr/status/camera"))
            {
                if ((val == ""))
                {
                    if ((this.cbMrCamera != null))
                    {
                        this.cbMrCamera(0L, false, "");
                    }
                }
                else
                {
                    var options2 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options2);
                    if ((this.cbMrCamera != null))
                    {
                        var cb3 = this.cbMrCamera;
                        var elem13 = doc.RootElement;
                        var tsKey2 = "timestamp";
                        var tsVal2 = elem13.GetProperty(tsKey2);
                        var ts2 = tsVal2.GetInt64();
                        var elem14 = doc.RootElement;
                        var runningKey = "running";
                        var runningVal = elem14.GetProperty(runningKey);
                        var running = runningVal.GetBoolean();
                        var elem15 = doc.RootElement;
                        var errorKey = "error";
                        var errorVal = elem15.GetProperty(errorKey);
                        var error = errorVal.GetString();
                        cb3(ts2, running, error);
                    }
                }
            }
            // Sends (0, false) for an empty value; {"timestamp":3,"enabled":true} gives (3, true).
            if ((key == "/runtime/system/mr/status/meshMask"))
            {
                if ((val == ""))
                {
                    if ((this.cbMrMeshMask != null))
                    {
                        this.cbMrMeshMask(0L, false);
                    }
                }
                else
                {
                    var options3 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options3);
                    if ((this.cbMrMeshMask != null))
                    {
                        var cb4 = this.cbMrMeshMask;
                        var elem16 = doc.RootElement;
                        var tsKey3 = "timestamp";
                        var tsVal3 = elem16.GetProperty(tsKey3);
                        var ts3 = tsVal3.GetInt64();
                        var elem17 = doc.RootElement;
                        var enabledKey = "enabled";
                        var enabledVal = elem17.GetProperty(enabledKey);
                        var enabled = enabledVal.GetBoolean();
                        cb4(ts3, enabled);
                    }
                }
            }
            // Same handling as the mesh mask branch, but delivered to cbMrMeshWireframe.
            if ((key == "/runtime/system/mr/status/meshWireframe"))
            {
                if ((val == ""))
                {
                    if ((this.cbMrMeshWireframe != null))
                    {
                        this.cbMrMeshWireframe(0L, false);
                    }
                }
                else
                {
                    var options4 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options4);
                    if ((this.cbMrMeshWireframe != null))
                    {
                        var cb5 = this.cbMrMeshWireframe;
                        var elem18 = doc.RootElement;
                        var tsKey4 = "timestamp";
                        var tsVal4 = elem18.GetProperty(tsKey4);
                        var ts4 = tsVal4.GetInt64();
                        var elem19 = doc.RootElement;
                        var enabledKey0 = "enabled";
                        var enabledVal0 = elem19.GetProperty(enabledKey0);
                        var enabled0 = enabledVal0.GetBoolean();
                        cb5(ts4, enabled0);
                    }
                }
            }
            // An empty value yields a new empty list on every call. The non-empty path hands over
            // whatever ReadStringList returns.
            if ((key == "/runtime/system/mr/status/trackingIds"))
            {
                if ((val == ""))
                {
                    if ((this.cbMrTrackingIds != null))
                    {
                        var cb6 = this.cbMrTrackingIds;
                        var ids = new System.Collections.Generic.List<string>(0);
                        cb6(0L, ids);
                    }
                }
                else
                {
                    var options5 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options5);
                    if ((this.cbMrTrackingIds != null))
                    {
                        var cb7 = this.cbMrTrackingIds;
                        var elem20 = doc.RootElement;
                        var tsKey5 = "timestamp";
                        var tsVal5 = elem20.GetProperty(tsKey5);
                        var ts5 = tsVal5.GetInt64();
                        var elem21 = doc.RootElement;
                        var idsKey = "ids";
                        var idsVal = elem21.GetProperty(idsKey);
                        var ids0 = Runtime.Module1.ReadStringList(idsVal);
                        cb7(ts5, ids0);
                    }
                }
            }
            // An empty value gives an empty List<CameraProfile>. Otherwise the profiles field goes
            // through Runtime.Module1.ReadCameraProfiles, and any exception there leaves Broker.
            if ((key == "/runtime/system/mr/status/cameraProfiles"))
            {
                if ((val == ""))
                {
                    if ((this.cbMrCameraProfiles != null))
                    {
                        var cb8 = this.cbMrCameraProfiles;
                        var profiles = new System.Collections.Generic.List<CameraProfile>(0);
                        cb8(0L, profiles);
                    }
                }
                else
                {
                    var options6 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options6);
                    if ((this.cbMrCameraProfiles != null))
                    {
                        var cb9 = this.cbMrCameraProfiles;
                        var elem22 = doc.RootElement;
                        var tsKey6 = "timestamp";
                        var tsVal6 = elem22.GetProperty(tsKey6);
                        var ts6 = tsVal6.GetInt64();
                        var elem23 = doc.RootElement;
                        var profilesKey0 = "profiles";
                        var profilesVal0 = elem23.GetProperty(profilesKey0);
                        var profiles0 = Runtime.Module1.ReadCameraProfiles(profilesVal0);
                        cb9(ts6, profiles0);
                    }
                }
            }
            // Height is extracted before width and passed in that order; an empty value sends (0,
            // 0, 0).
            if ((key == "/runtime/system/graphics/rendering/status/recommendedResolution"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsRenderingRecommendedResolution != null))
                    {
                        this.cbGraphicsRenderingRecommendedResolution(0L, 0L, 0L);
                    }
                }
                else
                {
                    var options7 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options7);
                    if ((this.cbGraphicsRenderingRecommendedResolution != null))
                    {
                        var cb10 = this.cbGraphicsRenderingRecommendedResolution;
                        var elem24 = doc.RootElement;
                        var tsKey7 = "timestamp";
                        var tsVal7 = elem24.GetProperty(tsKey7);
                        var ts7 = tsVal7.GetInt64();
                        var elem25 = doc.RootElement;
                        var heightKey = "height";
                        var heightVal = elem25.GetProperty(heightKey);
                        var height = heightVal.GetInt64();
                        var elem26 = doc.RootElement;
                        var widthKey = "width";
                        var widthVal = elem26.GetProperty(widthKey);
                        var width = widthVal.GetInt64();
                        cb10(ts7, height, width);
                    }
                }
            }
            // Same extraction as the recommended resolution branch. Both height and width must be
            // integral, or the dispatch throws.
            if ((key == "/runtime/system/graphics/rendering/status/renderedResolution"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsRenderingRenderedResolution != null))
                    {
                        this.cbGraphicsRenderingRenderedResolution(0L, 0L, 0L);
                    }
                }
                else
                {
                    var options8 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options8);
                    if ((this.cbGraphicsRenderingRenderedResolution != null))
                    {
                        var cb11 = this.cbGraphicsRenderingRenderedResolution;
                        var elem27 = doc.RootElement;
                        var tsKey8 = "timestamp";
                        var tsVal8 = elem27.GetProperty(tsKey8);
                        var ts8 = tsVal8.GetInt64();
                        var elem28 = doc.RootElement;
                        var heightKey0 = "height";
                        var heightVal0 = elem28.GetProperty(heightKey0);
                        var height0 = heightVal0.GetInt64();
                        var elem29 = doc.RootElement;
                        var widthKey0 = "width";
                        var widthVal0 = elem29.GetProperty(widthKey0);
                        var width0 = widthVal0.GetInt64();
                        cb11(ts8, height0, width0);
                    }
                }
            }
            // 0D in the empty branch is the double zero matching the fps parameter; a non-empty
            // fps may be integral or fractional.
            if ((key == "/runtime/system/graphics/rendering/status/clientFps"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsRenderingClientFps != null))
                    {
                        this.cbGraphicsRenderingClientFps(0L, 0D);
                    }
                }
                else
                {
                    var options9 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options9);
                    if ((this.cbGraphicsRenderingClientFps != null))
                    {
                        var cb12 = this.cbGraphicsRenderingClientFps;
                        var elem30 = doc.RootElement;
                        var tsKey9 = "timestamp";
                        var tsVal9 = elem30.GetProperty(tsKey9);
                        var ts9 = tsVal9.GetInt64();
                        var elem31 = doc.RootElement;
                        var fpsKey = "fps";
                        var fpsVal = elem31.GetProperty(fpsKey);
                        var fps = fpsVal.GetDouble();
                        cb12(ts9, fps);
                    }
                }
            }
            // Foveated counterpart of the recommended resolution branch, with the same (timestamp,
            // height, width) order.
            if ((key == "/runtime/system/graphics/foveatedRendering/status/recommendedResolution"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsFoveatedRenderingRecommendedResolution != null))
                    {
                        this.cbGraphicsFoveatedRenderingRecommendedResolution(0L, 0L, 0L);
                    }
                }
                else
                {
                    var options10 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options10);
                    if ((this.cbGraphicsFoveatedRenderingRecommendedResolution != null))
                    {
                        var cb13 = this.cbGraphicsFoveatedRenderingRecommendedResolution;
                        var elem32 = doc.RootElement;
                        var tsKey10 = "timestamp";
                        var tsVal10 = elem32.GetProperty(tsKey10);
                        var ts10 = tsVal10.GetInt64();
                        var elem33 = doc.RootElement;
                        var heightKey1 = "height";
                        var heightVal1 = elem33.GetProperty(heightKey1);
                        var height1 = heightVal1.GetInt64();
                        var elem34 = doc.RootElement;
                        var widthKey1 = "width";
                        var widthVal1 = elem34.GetProperty(widthKey1);
                        var width1 = widthVal1.GetInt64();
                        cb13(ts10, height1, width1);
                    }
                }
            }
            // Foveated rendered resolution; the empty branch sends three zeros, like the other
            // resolution topics.
            if ((key == "/runtime/system/graphics/foveatedRendering/status/renderedResolution"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsFoveatedRenderingRenderedResolution != null))
                    {
                        this.cbGraphicsFoveatedRenderingRenderedResolution(0L, 0L, 0L);
                    }
                }
                else
                {
                    var options11 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options11);
                    if ((this.cbGraphicsFoveatedRenderingRenderedResolution != null))
                    {
                        var cb14 = this.cbGraphicsFoveatedRenderingRenderedResolution;
                        var elem35 = doc.RootElement;
                        var tsKey11 = "timestamp";
                        var tsVal11 = elem35.GetProperty(tsKey11);
                        var ts11 = tsVal11.GetInt64();
                        var elem36 = doc.RootElement;
                        var heightKey2 = "height";
                        var heightVal2 = elem36.GetProperty(heightKey2);
                        var height2 = heightVal2.GetInt64();
                        var elem37 = doc.RootElement;
                        var widthKey2 = "width";
                        var widthVal2 = elem37.GetProperty(widthKey2);
                        var width2 = widthVal2.GetInt64();
                        cb14(ts11, height2, width2);
                    }
                }
            }
            // supported must be a JSON boolean. The empty branch reports false, which callbacks
            // cannot tell apart from an explicit false except by its zero timestamp.
            if ((key == "/runtime/system/graphics/foveatedRendering/status/supported"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsFoveatedRenderingSupported != null))
                    {
                        this.cbGraphicsFoveatedRenderingSupported(0L, false);
                    }
                }
                else
                {
                    var options12 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options12);
                    if ((this.cbGraphicsFoveatedRenderingSupported != null))
                    {
                        var cb15 = this.cbGraphicsFoveatedRenderingSupported;
                        var elem38 = doc.RootElement;
                        var tsKey12 = "timestamp";
                        var tsVal12 = elem38.GetProperty(tsKey12);
                        var ts12 = tsVal12.GetInt64();
                        var elem39 = doc.RootElement;
                        var supportedKey = "supported";
                        var supportedVal = elem39.GetProperty(supportedKey);
                        var supported = supportedVal.GetBoolean();
                        cb15(ts12, supported);
                    }
                }
            }
            // factor is read as a double; {"timestamp":4,"factor":1.5} calls the callback with (4,
            // 1.5).
            if ((key == "/runtime/system/graphics/upscaling/status/factor"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsUpscalingFactor != null))
                    {
                        this.cbGraphicsUpscalingFactor(0L, 0D);
                    }
                }
                else
                {
                    var options13 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options13);
                    if ((this.cbGraphicsUpscalingFactor != null))
                    {
                        var cb16 = this.cbGraphicsUpscalingFactor;
                        var elem40 = doc.RootElement;
                        var tsKey13 = "timestamp";
                        var tsVal13 = elem40.GetProperty(tsKey13);
                        var ts13 = tsVal13.GetInt64();
                        var elem41 = doc.RootElement;
                        var factorKey = "factor";
                        var factorVal = elem41.GetProperty(factorKey);
                        var factor = factorVal.GetDouble();
                        cb16(ts13, factor);
                    }
                }
            }
            // Upscaling support, with the same boolean handling as the foveated support branch.
            if ((key == "/runtime/system/graphics/upscaling/status/supported"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsUpscalingSupported != null))
                    {
                        this.cbGraphicsUpscalingSupported(0L, false);
                    }
                }
                else
                {
                    var options14 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options14);
                    if ((this.cbGraphicsUpscalingSupported != null))
                    {
                        var cb17 = this.cbGraphicsUpscalingSupported;
                        var elem42 = doc.RootElement;
                        var tsKey14 = "timestamp";
                        var tsVal14 = elem42.GetProperty(tsKey14);
                        var ts14 = tsVal14.GetInt64();
                        var elem43 = doc.RootElement;
                        var supportedKey0 = "supported";
                        var supportedVal0 = elem43.GetProperty(supportedKey0);
                        var supported0 = supportedVal0.GetBoolean();
                        cb17(ts14, supported0);
                    }
                }
            }
            // Color correction support. This is the only key under /runtime/system/graphics/image
            // that Broker checks.
            if ((key == "/runtime/system/graphics/image/status/colorCorrectionSupported"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsImageColorCorrectionSupported != null))
                    {
                        this.cbGraphicsImageColorCorrectionSupported(0L, false);
                    }
                }
                else
                {
                    var options15 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options15);
                    if ((this.cbGraphicsImageColorCorrectionSupported != null))
                    {
                        var cb18 = this.cbGraphicsImageColorCorrectionSupported;
                        var elem44 = doc.RootElement;
                        var tsKey15 = "timestamp";
                        var tsVal15 = elem44.GetProperty(tsKey15);
                        var ts15 = tsVal15.GetInt64();
                        var elem45 = doc.RootElement;
                        var supportedKey1 = "supported";
                        var supportedVal1 = elem45.GetProperty(supportedKey1);
                        var supported1 = supportedVal1.GetBoolean();
                        cb18(ts15, supported1);
                    }
                }
            }
            // The vrView show status delivers the visible field; the empty branch sends (0,
            // false).
            if ((key == "/runtime/system/graphics/vrView/status/show"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsVrViewShow != null))
                    {
                        this.cbGraphicsVrViewShow(0L, false);
                    }
                }
                else
                {
                    var options16 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options16);
                    if ((this.cbGraphicsVrViewShow != null))
                    {
                        var cb19 = this.cbGraphicsVrViewShow;
                        var elem46 = doc.RootElement;
                        var tsKey16 = "timestamp";
                        var tsVal16 = elem46.GetProperty(tsKey16);
                        var ts16 = tsVal16.GetInt64();
                        var elem47 = doc.RootElement;
                        var visibleKey = "visible";
                        var visibleVal = elem47.GetProperty(visibleKey);
                        var visible = visibleVal.GetBoolean();
                        cb19(ts16, visible);
                    }
                }
            }
            // The screenshot path is delivered as filepath; the empty branch sends an empty string
            // rather than null.
            if ((key == "/runtime/system/graphics/vrView/status/captureScreenshot"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsVrViewCaptureScreenshot != null))
                    {
                        this.cbGraphicsVrViewCaptureScreenshot(0L, "");
                    }
                }
                else
                {
                    var options17 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options17);
                    if ((this.cbGraphicsVrViewCaptureScreenshot != null))
                    {
                        var cb20 = this.cbGraphicsVrViewCaptureScreenshot;
                        var elem48 = doc.RootElement;
                        var tsKey17 = "timestamp";
                        var tsVal17 = elem48.GetProperty(tsKey17);
                        var ts17 = tsVal17.GetInt64();
                        var elem49 = doc.RootElement;
                        var filepathKey = "filepath";
                        var filepathVal = elem49.GetProperty(filepathKey);
                        var filepath = filepathVal.GetString();
                        cb20(ts17, filepath);
                    }
                }
            }
            // vrView recording reads active into a local also named active, distinct from the one
            // in the openVrMode branch because each branch has its own scope.
            if ((key == "/runtime/system/graphics/vrView/status/recordVideo"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsVrViewRecordVideo != null))
                    {
                        this.cbGraphicsVrViewRecordVideo(0L, false);
                    }
                }
                else
                {
                    var options18 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options18);
                    if ((this.cbGraphicsVrViewRecordVideo != null))
                    {
                        var cb21 = this.cbGraphicsVrViewRecordVideo;
                        var elem50 = doc.RootElement;
                        var tsKey18 = "timestamp";
                        var tsVal18 = elem50.GetProperty(tsKey18);
                        var ts18 = tsVal18.GetInt64();
                        var elem51 = doc.RootElement;
                        var activeKey0 = "active";
                        var activeVal0 = elem51.GetProperty(activeKey0);
                        var active = activeVal0.GetBoolean();
                        cb21(ts18, active);
                    }
                }
            }
            // vrView warping support, decoded like the other supported topics.
            if ((key == "/runtime/system/graphics/vrView/status/warpingSupported"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsVrViewWarpingSupported != null))
                    {
                        this.cbGraphicsVrViewWarpingSupported(0L, false);
                    }
                }
                else
                {
                    var options19 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options19);
                    if ((this.cbGraphicsVrViewWarpingSupported != null))
                    {
                        var cb22 = this.cbGraphicsVrViewWarpingSupported;
                        var elem52 = doc.RootElement;
                        var tsKey19 = "timestamp";
                        var tsVal19 = elem52.GetProperty(tsKey19);
                        var ts19 = tsVal19.GetInt64();
                        var elem53 = doc.RootElement;
                        var supportedKey2 = "supported";
                        var supportedVal2 = elem53.GetProperty(supportedKey2);
                        var supported2 = supportedVal2.GetBoolean();
                        cb22(ts19, supported2);
                    }
                }
            }
            // Virtual desktop visibility; the field is visible, matching
            // GetStatusGraphicsVirtualDesktopVisible.
            if ((key == "/runtime/system/graphics/virtualDesktop/status/visible"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsVirtualDesktopVisible != null))
                    {
                        this.cbGraphicsVirtualDesktopVisible(0L, false);
                    }
                }
                else
                {
                    var options20 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options20);
                    if ((this.cbGraphicsVirtualDesktopVisible != null))
                    {
                        var cb23 = this.cbGraphicsVirtualDesktopVisible;
                        var elem54 = doc.RootElement;
                        var tsKey20 = "timestamp";
                        var tsVal20 = elem54.GetProperty(tsKey20);
                        var ts20 = tsVal20.GetInt64();
                        var elem55 = doc.RootElement;
                        var visibleKey0 = "visible";
                        var visibleVal0 = elem55.GetProperty(visibleKey0);
                        var visible0 = visibleVal0.GetBoolean();
                        cb23(ts20, visible0);
                    }
                }
            }
            // Virtual desktop support; the empty branch sends (0, false).
            if ((key == "/runtime/system/graphics/virtualDesktop/status/supported"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsVirtualDesktopSupported != null))
                    {
                        this.cbGraphicsVirtualDesktopSupported(0L, false);
                    }
                }
                else
                {
                    var options21 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options21);
                    if ((this.cbGraphicsVirtualDesktopSupported != null))
                    {
                        var cb24 = this.cbGraphicsVirtualDesktopSupported;
                        var elem56 = doc.RootElement;
                        var tsKey21 = "timestamp";
                        var tsVal21 = elem56.GetProperty(tsKey21);
                        var ts21 = tsVal21.GetInt64();
                        var elem57 = doc.RootElement;
                        var supportedKey3 = "supported";
                        var supportedVal3 = elem57.GetProperty(supportedKey3);
                        var supported3 = supportedVal3.GetBoolean();
                        cb24(ts21, supported3);
                    }
                }
            }
            // Debug frame capture path, read with GetString, so a JSON null path reaches the
            // callback as null.
            if ((key == "/runtime/system/graphics/debug/status/captureFrame"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsDebugCaptureFrame != null))
                    {
                        this.cbGraphicsDebugCaptureFrame(0L, "");
                    }
                }
                else
                {
                    var options22 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options22);
                    if ((this.cbGraphicsDebugCaptureFrame != null))
                    {
                        var cb25 = this.cbGraphicsDebugCaptureFrame;
                        var elem58 = doc.RootElement;
                        var tsKey22 = "timestamp";
                        var tsVal22 = elem58.GetProperty(tsKey22);
                        var ts22 = tsVal22.GetInt64();
                        var elem59 = doc.RootElement;
                        var pathKey = "path";
                        var pathVal = elem59.GetProperty(pathKey);
                        var path = pathVal.GetString();
                        cb25(ts22, path);
                    }
                }
            }
            // The debug overlay status delivers enabled.
            if ((key == "/runtime/system/graphics/debug/status/showOverlay"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsDebugShowOverlay != null))
                    {
                        this.cbGraphicsDebugShowOverlay(0L, false);
                    }
                }
                else
                {
                    var options23 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options23);
                    if ((this.cbGraphicsDebugShowOverlay != null))
                    {
                        var cb26 = this.cbGraphicsDebugShowOverlay;
                        var elem60 = doc.RootElement;
                        var tsKey23 = "timestamp";
                        var tsVal23 = elem60.GetProperty(tsKey23);
                        var ts23 = tsVal23.GetInt64();
                        var elem61 = doc.RootElement;
                        var enabledKey0 = "enabled";
                        var enabledVal0 = elem61.GetProperty(enabledKey0);
                        var enabled0 = enabledVal0.GetBoolean();
                        cb26(ts23, enabled0);
                    }
                }
            }
            // The timewarp status delivers disabled as a boolean.
            if ((key == "/runtime/system/graphics/debug/status/disableTimewarp"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsDebugDisableTimewarp != null))
                    {
                        this.cbGraphicsDebugDisableTimewarp(0L, false);
                    }
                }
                else
                {
                    var options24 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options24);
                    if ((this.cbGraphicsDebugDisableTimewarp != null))
                    {
                        var cb27 = this.cbGraphicsDebugDisableTimewarp;
                        var elem62 = doc.RootElement;
                        var tsKey24 = "timestamp";
                        var tsVal24 = elem62.GetProperty(tsKey24);
                        var ts24 = tsVal24.GetInt64();
                        var elem63 = doc.RootElement;
                        var disabledKey = "disabled";
                        var disabledVal = elem63.GetProperty(disabledKey);
                        var disabled = disabledVal.GetBoolean();
                        cb27(ts24, disabled);
                    }
                }
            }
            // The warping status delivers disabled, with the same failure behavior as the timewarp
            // branch.
            if ((key == "/runtime/system/graphics/debug/status/disableWarping"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsDebugDisableWarping != null))
                    {
                        this.cbGraphicsDebugDisableWarping(0L, false);
                    }
                }
                else
                {
                    var options25 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options25);
                    if ((this.cbGraphicsDebugDisableWarping != null))
                    {
                        var cb28 = this.cbGraphicsDebugDisableWarping;
                        var elem64 = doc.RootElement;
                        var tsKey25 = "timestamp";
                        var tsVal25 = elem64.GetProperty(tsKey25);
                        var ts25 = tsVal25.GetInt64();
                        var elem65 = doc.RootElement;
                        var disabledKey0 = "disabled";
                        var disabledVal0 = elem65.GetProperty(disabledKey0);
                        var disabled0 = disabledVal0.GetBoolean();
                        cb28(ts25, disabled0);
                    }
                }
            }
            // Debug recording delivers active, separate from the vrView recording callback.
            if ((key == "/runtime/system/graphics/debug/status/recordVideo"))
            {
                if ((val == ""))
                {
                    if ((this.cbGraphicsDebugRecordVideo != null))
                    {
                        this.cbGraphicsDebugRecordVideo(0L, false);
                    }
                }
                else
                {
                    var options26 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options26);
                    if ((this.cbGraphicsDebugRecordVideo != null))
                    {
                        var cb29 = this.cbGraphicsDebugRecordVideo;
                        var elem66 = doc.RootElement;
                        var tsKey26 = "timestamp";
                        var tsVal26 = elem66.GetProperty(tsKey26);
                        var ts26 = tsVal26.GetInt64();
                        var elem67 = doc.RootElement;
                        var activeKey1 = "active";
                        var activeVal1 = elem67.GetProperty(activeKey1);
                        var active0 = activeVal1.GetBoolean();
                        cb29(ts26, active0);
                    }
                }
            }
            // The hands tracking status delivers a string; the empty branch sends "".
            if ((key == "/runtime/system/hands/status/trackingStatus"))
            {
                if ((val == ""))
                {
                    if ((this.cbHandsTrackingStatus != null))
                    {
                        this.cbHandsTrackingStatus(0L, "");
                    }
                }
                else
                {
                    var options27 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options27);
                    if ((this.cbHandsTrackingStatus != null))
                    {
                        var cb30 = this.cbHandsTrackingStatus;
                        var elem68 = doc.RootElement;
                        var tsKey27 = "timestamp";
                        var tsVal27 = elem68.GetProperty(tsKey27);
                        var ts27 = tsVal27.GetInt64();
                        var elem69 = doc.RootElement;
                        var statusKey = "status";
                        var statusVal = elem69.GetProperty(statusKey);
                        var status = statusVal.GetString();
                        cb30(ts27, status);
                    }
                }
            }
            // Leap device list. The empty branch sends a new empty list, and the non-empty branch
            // sends ReadStringList's result.
            if ((key == "/runtime/system/hands/status/leapDevices"))
            {
                if ((val == ""))
                {
                    if ((this.cbHandsLeapDevices != null))
                    {
                        var cb31 = this.cbHandsLeapDevices;
                        var devices = new System.Collections.Generic.List<string>(0);
                        cb31(0L, devices);
                    }
                }
                else
                {
                    var options28 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options28);
                    if ((this.cbHandsLeapDevices != null))
                    {
                        var cb32 = this.cbHandsLeapDevices;
                        var elem70 = doc.RootElement;
                        var tsKey28 = "timestamp";
                        var tsVal28 = elem70.GetProperty(tsKey28);
                        var ts28 = tsVal28.GetInt64();
                        var elem71 = doc.RootElement;
                        var devicesKey0 = "devices";
                        var devicesVal0 = elem71.GetProperty(devicesKey0);
                        var devices0 = Runtime.Module1.ReadStringList(devicesVal0);
                        cb32(ts28, devices0);
                    }
                }
            }
            // The hands overlay status delivers enabled.
            if ((key == "/runtime/system/hands/status/showOverlay"))
            {
                if ((val == ""))
                {
                    if ((this.cbHandsShowOverlay != null))
                    {
                        this.cbHandsShowOverlay(0L, false);
                    }
                }
                else
                {
                    var options29 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options29);
                    if ((this.cbHandsShowOverlay != null))
                    {
                        var cb33 = this.cbHandsShowOverlay;
                        var elem72 = doc.RootElement;
                        var tsKey29 = "timestamp";
                        var tsVal29 = elem72.GetProperty(tsKey29);
                        var ts29 = tsVal29.GetInt64();
                        var elem73 = doc.RootElement;
                        var enabledKey1 = "enabled";
                        var enabledVal1 = elem73.GetProperty(enabledKey1);
                        var enabled1 = enabledVal1.GetBoolean();
                        cb33(ts29, enabled1);
                    }
                }
            }
            // The local address list, handled like the other string-list topics.
            if ((key == "/runtime/system/tracking/status/localIps"))
            {
                if ((val == ""))
                {
                    if ((this.cbTrackingLocalIps != null))
                    {
                        var cb34 = this.cbTrackingLocalIps;
                        var ips = new System.Collections.Generic.List<string>(0);
                        cb34(0L, ips);
                    }
                }
                else
                {
                    var options30 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options30);
                    if ((this.cbTrackingLocalIps != null))
                    {
                        var cb35 = this.cbTrackingLocalIps;
                        var elem74 = doc.RootElement;
                        var tsKey30 = "timestamp";
                        var tsVal30 = elem74.GetProperty(tsKey30);
                        var ts30 = tsVal30.GetInt64();
                        var elem75 = doc.RootElement;
                        var ipsKey = "ips";
                        var ipsVal = elem75.GetProperty(ipsKey);
                        var ips0 = Runtime.Module1.ReadStringList(ipsVal);
                        cb35(ts30, ips0);
                    }
                }
            }
            // The lighthouse tracker list, under the nested lighthouse status directory.
            if ((key == "/runtime/system/tracking/lighthouse/status/trackers"))
            {
                if ((val == ""))
                {
                    if ((this.cbTrackingLighthouseTrackers != null))
                    {
                        var cb36 = this.cbTrackingLighthouseTrackers;
                        var trackers = new System.Collections.Generic.List<string>(0);
                        cb36(0L, trackers);
                    }
                }
                else
                {
                    var options31 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options31);
                    if ((this.cbTrackingLighthouseTrackers != null))
                    {
                        var cb37 = this.cbTrackingLighthouseTrackers;
                        var elem76 = doc.RootElement;
                        var tsKey31 = "timestamp";
                        var tsVal31 = elem76.GetProperty(tsKey31);
                        var ts31 = tsVal31.GetInt64();
                        var elem77 = doc.RootElement;
                        var trackersKey = "trackers";
                        var trackersVal = elem77.GetProperty(trackersKey);
                        var trackers0 = Runtime.Module1.ReadStringList(trackersVal);
                        cb37(ts31, trackers0);
                    }
                }
            }
            // The eye tracking state delivers enabled.
            if ((key == "/runtime/system/eyes/status/tracking"))
            {
                if ((val == ""))
                {
                    if ((this.cbEyesTracking != null))
                    {
                        this.cbEyesTracking(0L, false);
                    }
                }
                else
                {
                    var options32 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options32);
                    if ((this.cbEyesTracking != null))
                    {
                        var cb38 = this.cbEyesTracking;
                        var elem78 = doc.RootElement;
                        var tsKey32 = "timestamp";
                        var tsVal32 = elem78.GetProperty(tsKey32);
                        var ts32 = tsVal32.GetInt64();
                        var elem79 = doc.RootElement;
                        var enabledKey2 = "enabled";
                        var enabledVal2 = elem79.GetProperty(enabledKey2);
                        var enabled2 = enabledVal2.GetBoolean();
                        cb38(ts32, enabled2);
                    }
                }
            }
            // left and right must both be numbers. {"timestamp":9,"left":31.5,"right":32} calls
            // the callback with (9, 31.5, 32.0).
            if ((key == "/runtime/system/eyes/status/ipdMeasurement"))
            {
                if ((val == ""))
                {
                    if ((this.cbEyesIpdMeasurement != null))
                    {
                        this.cbEyesIpdMeasurement(0L, 0D, 0D);
                    }
                }
                else
                {
                    var options33 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options33);
                    if ((this.cbEyesIpdMeasurement != null))
                    {
                        var cb39 = this.cbEyesIpdMeasurement;
                        var elem80 = doc.RootElement;
                        var tsKey33 = "timestamp";
                        var tsVal33 = elem80.GetProperty(tsKey33);
                        var ts33 = tsVal33.GetInt64();
                        var elem81 = doc.RootElement;
                        var leftKey = "left";
                        var leftVal = elem81.GetProperty(leftKey);
                        var left = leftVal.GetDouble();
                        var elem82 = doc.RootElement;
                        var rightKey = "right";
                        var rightVal = elem82.GetProperty(rightKey);
                        var right = rightVal.GetDouble();
                        cb39(ts33, left, right);
                    }
                }
            }
            // verticalAlignment needs all four fields. The empty branch sends (0, 0.0, 0.0, 0),
            // and a fractional state throws in GetInt64.
            if ((key == "/runtime/system/eyes/status/verticalAlignment"))
            {
                if ((val == ""))
                {
                    if ((this.cbEyesVerticalAlignment != null))
                    {
                        this.cbEyesVerticalAlignment(0L, 0D, 0D, 0L);
                    }
                }
                else
                {
                    var options34 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options34);
                    if ((this.cbEyesVerticalAlignment != null))
                    {
                        var cb40 = this.cbEyesVerticalAlignment;
                        var elem83 = doc.RootElement;
                        var tsKey34 = "timestamp";
                        var tsVal34 = elem83.GetProperty(tsKey34);
                        var ts34 = tsVal34.GetInt64();
                        var elem84 = doc.RootElement;
                        var offsetXKey = "offsetX";
                        var offsetXVal = elem84.GetProperty(offsetXKey);
                        var offsetX = offsetXVal.GetDouble();
                        var elem85 = doc.RootElement;
                        var offsetYKey = "offsetY";
                        var offsetYVal = elem85.GetProperty(offsetYKey);
                        var offsetY = offsetYVal.GetDouble();
                        var elem86 = doc.RootElement;
                        var stateKey = "state";
                        var stateVal = elem86.GetProperty(stateKey);
                        var state = stateVal.GetInt64();
                        cb40(ts34, offsetX, offsetY, state);
                    }
                }
            }
            // The heatmap status delivers enabled.
            if ((key == "/runtime/system/eyes/status/heatmap"))
            {
                if ((val == ""))
                {
                    if ((this.cbEyesHeatmap != null))
                    {
                        this.cbEyesHeatmap(0L, false);
                    }
                }
                else
                {
                    var options35 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options35);
                    if ((this.cbEyesHeatmap != null))
                    {
                        var cb41 = this.cbEyesHeatmap;
                        var elem87 = doc.RootElement;
                        var tsKey35 = "timestamp";
                        var tsVal35 = elem87.GetProperty(tsKey35);
                        var ts35 = tsVal35.GetInt64();
                        var elem88 = doc.RootElement;
                        var enabledKey3 = "enabled";
                        var enabledVal3 = elem88.GetProperty(enabledKey3);
                        var enabled3 = enabledVal3.GetBoolean();
                        cb41(ts35, enabled3);
                    }
                }
            }
            // The heatmap overlay status is the last comparison. An unmatched key falls through to
            // the end with no effect.
            if ((key == "/runtime/system/eyes/status/heatmapOverlay"))
            {
                if ((val == ""))
                {
                    if ((this.cbEyesHeatmapOverlay != null))
                    {
                        this.cbEyesHeatmapOverlay(0L, false);
                    }
                }
                else
                {
                    var options36 = default(JsonDocumentOptions);
                    var doc = JsonDocument.Parse(val, options36);
                    if ((this.cbEyesHeatmapOverlay != null))
                    {
                        var cb42 = this.cbEyesHeatmapOverlay;
                        var elem89 = doc.RootElement;
                        var tsKey36 = "timestamp";
                        var tsVal36 = elem89.GetProperty(tsKey36);
                        var ts36 = tsVal36.GetInt64();
                        var elem90 = doc.RootElement;
                        var enabledKey4 = "enabled";
                        var enabledVal4 = elem90.GetProperty(enabledKey4);
                        var enabled4 = enabledVal4.GetBoolean();
                        cb42(ts36, enabled4);
                    }
                }
            }
            // Reached only when no branch threw; an exception from any parse or field read skips
            // it.
            GC.KeepAlive(this);
        }
    }
}
