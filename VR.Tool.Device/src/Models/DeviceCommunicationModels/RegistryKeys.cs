/*
 * Defines the path-style keys for a tree of settings as compile-time string constants, grouped
 * into regions by scope. Fourteen root constants, each a single "/Name" segment, name the
 * top-level scopes. Every other key is built by appending one or more "/segment" parts to a root
 * or to another key, so each parent key is also the leading text of all its children. Because
 * these are const, their values are copied into every assembly that uses them at compile time, and
 * changing one means rebuilding those callers. Segment case and spelling vary from key to key, and
 * each key is identified by its string value, not by its constant name.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels
{
    /// <summary>
    /// Holds nothing but constants, so it is never instantiated; every key can be used wherever C#
    /// requires a constant, such as switch case labels or attribute arguments.
    /// </summary>
    public static class RegistryKeys
    {
        /// <summary>
        /// Each root starts with exactly one slash and has no trailing slash, and every child
        /// appends "/name". Keys therefore never contain a doubled or trailing slash, as long as
        /// new segments follow the same form.
        /// </summary>
        public const string System = "/System";
        /// <summary>
        /// Root of the Tracking scope, with value "/Tracking". Every Tracking* key below is built
        /// from this member; there is no constant spelled plainly Tracking.
        /// </summary>
        public const string _tracking = "/Tracking";
        public const string Rendering = "/Rendering";
        public const string VrView = "/VrView";
        public const string Eyes = "/Eyes";
        public const string HwButton = "/HwButton";
        public const string RemoteControl = "/RemoteControl";
        public const string Debug = "/Debug";
        public const string Mr = "/Mr";
        public const string Warping = "/Warping";
        public const string Imu = "/Imu";
        public const string Hands = "/Hands";
        public const string Logger = "/Logger";
        public const string OpenVrDriver = "/OpenVrDriver";
        #region System Scope
        /// <summary>
        /// The {System} placeholder is this class's constant, not the namespace. Inside this class
        /// the simple name System resolves to the member first, so any code added here that needs
        /// the System namespace must write global::System.
        /// </summary>
        public const string SystemAutoShowTrayIcon = $"{System}/AutoShowTrayIcon";
        /// <summary>
        /// The value ends in "PositionTracker" with a capital T, which the constant name does not
        /// show; the string is what identifies the setting.
        /// </summary>
        public const string SystemIgnoreInitHMDPositiontracker = $"{System}/IgnoreInitHMDPositionTracker";
        /// <summary>
        /// Parent of the keys that follow. The constant says DevClient but the path segment is
        /// DevComClient, so SystemDevClientPort is "/System" + "/DevComClient" + "/port" =
        /// "/System/DevComClient/port".
        /// </summary>
        public const string SystemDevClient = $"{System}/DevComClient";
        /// <summary>
        /// SystemDevClient is itself a usable key as well as the prefix of these children; reading
        /// the node and reading one of its leaves address two different keys.
        /// </summary>
        public const string SystemDevClientEnabled = $"{SystemDevClient}/enabled";
        public const string SystemDevClientHost = $"{SystemDevClient}/host";
        public const string SystemDevClientPort = $"{SystemDevClient}/port";
        /// <summary>
        /// The loggerName, logLevel and loggerType leaf names recur under /Imu and /Hands, so each
        /// scope has its own copy of these three settings, distinguished only by the parent path.
        /// </summary>
        public const string SystemDevClientLoggerName = $"{SystemDevClient}/loggerName";
        public const string SystemDevClientLogLevel = $"{SystemDevClient}/logLevel";
        public const string SystemDevClientLoggerType = $"{SystemDevClient}/loggerType";
        public const string SystemDevClientSvcName = $"{SystemDevClient}/svcName";
        public const string SystemDevClientSrvBinName = $"{SystemDevClient}/srvBinName";
        public const string SystemDevClientSrvId = $"{SystemDevClient}/srvId";
        public const string SystemDevClientSrvArgs = $"{SystemDevClient}/srvArgs";
        #endregion

        #region Tracking Scope
        /// <summary>
        /// Parent of the x, y, z and yaw leaves declared after the tracking-source nodes;
        /// TrackingOriginOffsetYaw, for example, is "/Tracking/originOffset/yaw".
        /// </summary>
        public const string TrackingOriginOffset = $"{_tracking}/originOffset";
        /// <summary>
        /// calibrateToGround, filterEnabled, filterIdentificator and localAddress are plain leaves
        /// directly under /Tracking, siblings of the source nodes declared next.
        /// </summary>
        public const string TrackingCalibrateToGround = $"{_tracking}/calibrateToGround";
        public const string TrackingFilterEnabled = $"{_tracking}/filterEnabled";
        public const string TrackingFilterIdentificator = $"{_tracking}/filterIdentificator";
        public const string TrackingLocalAddress = $"{_tracking}/localAddress";
        /// <summary>
        /// This constant and the following ones up to TrackingImuCalibration are the child nodes of
        /// /Tracking, each with a capitalized segment, unlike the camelCase leaves above. Most of
        /// them get their own merge leaf further down.
        /// </summary>
        public const string TrackingDtrack = $"{_tracking}/DTrack";
        public const string TrackingVicon = $"{_tracking}/Vicon";
        public const string TrackingExternal = $"{_tracking}/External";
        public const string TrackingElletorInsideOut = $"{_tracking}/ElletorInsideOut";
        public const string TrackingAmfiTrack = $"{_tracking}/AmfiTrack";
        public const string TrackingOptiTrack = $"{_tracking}/OptiTrack";
        public const string TrackingMoSys = $"{_tracking}/MoSys";
        public const string TrackingLighthouse = $"{_tracking}/Lighthouse";
        public const string TrackingNativeLighthouse = $"{_tracking}/NativeLighthouse";
        public const string TrackingGamepad = $"{_tracking}/Gamepad";
        public const string TrackingAntiLatency = $"{_tracking}/AntiLatency";
        public const string TrackingPolhemus = $"{_tracking}/Polhemus";
        public const string TrackingDebug = $"{_tracking}/Debug";
        /// <summary>
        /// Node whose x, y, z and w leaves are declared at the very end of this region.
        /// </summary>
        public const string TrackingImuCalibration = $"{_tracking}/ImuCalibration";
        // originOffset
        public const string TrackingOriginOffsetX = $"{TrackingOriginOffset}/x";
        /// <summary>
        /// Traced: TrackingOriginOffsetY = "/Tracking" + "/originOffset" + "/y" =
        /// "/Tracking/originOffset/y".
        /// </summary>
        public const string TrackingOriginOffsetY = $"{TrackingOriginOffset}/y";
        public const string TrackingOriginOffsetZ = $"{TrackingOriginOffset}/z";
        public const string TrackingOriginOffsetYaw = $"{TrackingOriginOffset}/yaw";
        // dtrack
        public const string TrackingDtrackId = $"{TrackingDtrack}/id";
        public const string TrackingDtrackPort = $"{TrackingDtrack}/port";
        public const string TrackingDtrackAxes = $"{TrackingDtrack}/axes";
        /// <summary>
        /// merge recurs as a leaf name under most source nodes; each is a separate key because the
        /// source segment in front of it differs.
        /// </summary>
        public const string TrackingDtrackMerge = $"{TrackingDtrack}/merge";
        // vicon
        public const string TrackingViconAddress = $"{TrackingVicon}/address";
        /// <summary>
        /// These leaves sit directly under their source node with no deeper nesting.
        /// </summary>
        public const string TrackingViconMerge = $"{TrackingVicon}/merge";
        public const string TrackingViconBodyName = $"{TrackingVicon}/bodyName";
        public const string TrackingViconLogFile = $"{TrackingVicon}/logFile";
        // external
        public const string TrackingExternalMerge = $"{TrackingExternal}/merge";
        // _elletorInsideOut
        public const string TrackingElletorInsideOutMerge = $"{TrackingElletorInsideOut}/merge";
        /// <summary>
        /// mergeSdk is a sibling of merge, not a child of it; both hang directly off the source
        /// node.
        /// </summary>
        public const string TrackingElletorInsideOutMergeSdk = $"{TrackingElletorInsideOut}/mergeSdk";
        public const string TrackingElletorInsideOutVisualizerEnabled = $"{TrackingElletorInsideOut}/visualizerEnabled";
        public const string TrackingElletorInsideOutLowPerformanceMode = $"{TrackingElletorInsideOut}/lowPerformanceMode";
        public const string TrackingElletorInsideOutMarkerAutoCalibrate = $"{TrackingElletorInsideOut}/markerAutoCalibrate";
        public const string TrackingElletorInsideOutCameraAutoCalibrate = $"{TrackingElletorInsideOut}/cameraAutoCalibrate";
        public const string TrackingElletorInsideOutLogToConsole = $"{TrackingElletorInsideOut}/logToConsole";
        public const string TrackingElletorInsideOutLogToFile = $"{TrackingElletorInsideOut}/logToFile";
        /// <summary>
        /// This is a parent node; its x, y, z and yaw children follow, for example
        /// "/Tracking/ElletorInsideOut/markerToOriginOffset/x".
        /// </summary>
        public const string TrackingElletorInsideOutMarkerToOriginOffset = $"{TrackingElletorInsideOut}/markerToOriginOffset";
        /// <summary>
        /// Declared here, but its leaves come after the markerToOriginOffset children. Its exposure
        /// leaf, for example, ends in "/imageProviderMode/exposure".
        /// </summary>
        public const string TrackingElletorInsideOutImageProviderMode = $"{TrackingElletorInsideOut}/imageProviderMode";

        /// <summary>
        /// Same four-leaf layout as the /Tracking/originOffset node, but one level deeper, under
        /// this source node.
        /// </summary>
        public const string TrackingElletorInsideOutMarkerToOriginOffsetX = $"{TrackingElletorInsideOutMarkerToOriginOffset}/x";
        public const string TrackingElletorInsideOutMarkerToOriginOffsetY = $"{TrackingElletorInsideOutMarkerToOriginOffset}/y";
        public const string TrackingElletorInsideOutMarkerToOriginOffsetZ = $"{TrackingElletorInsideOutMarkerToOriginOffset}/z";
        public const string TrackingElletorInsideOutMarkerToOriginOffsetYaw = $"{TrackingElletorInsideOutMarkerToOriginOffset}/yaw";
        /// <summary>
        /// The mode-index path doubles "Mode" in the constant name only; the string is
        /// "/Tracking/ElletorInsideOut/imageProviderMode/modeIndex".
        /// </summary>
        public const string TrackingElletorInsideOutImageProviderModeModeIndex = $"{TrackingElletorInsideOutImageProviderMode}/modeIndex";
        /// <summary>
        /// These three constant names leave out the word Mode, yet each value still nests under the
        /// imageProviderMode node, ending in /autoCalibrate, /exposure or /gain.
        /// </summary>
        public const string TrackingElletorInsideOutImageProviderAutoCalibrate = $"{TrackingElletorInsideOutImageProviderMode}/autoCalibrate";
        public const string TrackingElletorInsideOutImageProviderExposure = $"{TrackingElletorInsideOutImageProviderMode}/exposure";
        public const string TrackingElletorInsideOutImageProviderGain = $"{TrackingElletorInsideOutImageProviderMode}/gain";
        // AmfiTrack  
        public const string TrackingAmfiTrackMerge = $"{TrackingAmfiTrack}/merge";
        // optitrack
        public const string TrackingOptiTrackAddress = $"{TrackingOptiTrack}/address";
        /// <summary>
        /// cast and id are plain leaves beside address and merge; this source has no sub-nodes.
        /// </summary>
        public const string TrackingOptiTrackCast = $"{TrackingOptiTrack}/cast";
        public const string TrackingOptiTrackId = $"{TrackingOptiTrack}/id";
        public const string TrackingOptiTrackMerge = $"{TrackingOptiTrack}/merge";
        // mosys
        public const string TrackingMoSysPort = $"{TrackingMoSys}/port";
        public const string TrackingMoSysMerge = $"{TrackingMoSys}/merge";
        // Lighthouse 
        public const string TrackingLighthouseHmdTrackerSerial = $"{TrackingLighthouse}/hmdTrackerSerial";
        public const string TrackingLighthouseClipon = $"{TrackingLighthouse}/clipon";
        public const string TrackingLighthouseMerge = $"{TrackingLighthouse}/merge";
        public const string TrackingLighthouseOpenVrLegacyInput = $"{TrackingLighthouse}/openVrLegacyInput";
        /// <summary>
        /// MotionCancellation is a capitalized sub-node of this source. It parents enabled, a
        /// tracker-serial leaf and the TrackerOffset node.
        /// </summary>
        public const string TrackingLighthouseMotionCancellation = $"{TrackingLighthouse}/MotionCancellation";
        public const string TrackingLighthouseMotionCancellationEnabled = $"{TrackingLighthouseMotionCancellation}/enabled";
        /// <summary>
        /// The value's segment is mocaTrackerSerial; the Moce spelling in the constant name does
        /// not appear in the path.
        /// </summary>
        public const string TrackingLighthouseMotionCancellationMoceTrackerSerial = $"{TrackingLighthouseMotionCancellation}/mocaTrackerSerial";
        /// <summary>
        /// TrackerOffset sits three levels below /Tracking, and six leaves are appended to it: x,
        /// y, z, r_deg_x, r_deg_y and r_deg_z.
        /// </summary>
        public const string TrackingLighthouseMotionCancellationTrackerOffset = $"{TrackingLighthouseMotionCancellation}/TrackerOffset";
        public const string TrackingLighthouseMotionCancellationTrackerOffsetX = $"{TrackingLighthouseMotionCancellationTrackerOffset}/x";
        public const string TrackingLighthouseMotionCancellationTrackerOffsetY = $"{TrackingLighthouseMotionCancellationTrackerOffset}/y";
        public const string TrackingLighthouseMotionCancellationTrackerOffsetZ = $"{TrackingLighthouseMotionCancellationTrackerOffset}/z";
        /// <summary>
        /// The r_deg_ leaves keep their underscores, unlike the camelCase leaves elsewhere, so the
        /// path ends in "/MotionCancellation/TrackerOffset/r_deg_x".
        /// </summary>
        public const string TrackingLighthouseMotionCancellationTrackerOffsetRDegX = $"{TrackingLighthouseMotionCancellationTrackerOffset}/r_deg_x";
        public const string TrackingLighthouseMotionCancellationTrackerOffsetRDegY = $"{TrackingLighthouseMotionCancellationTrackerOffset}/r_deg_y";
        public const string TrackingLighthouseMotionCancellationTrackerOffsetRDegZ = $"{TrackingLighthouseMotionCancellationTrackerOffset}/r_deg_z";
        // NativeLighthouse 
        public const string TrackingNativeLighthouseMotionCancellation = $"{TrackingNativeLighthouse}/MotionCancellation";
        /// <summary>
        /// This MotionCancellation node has only enabled and mocaTrackerSerial leaves, with no
        /// TrackerOffset child.
        /// </summary>
        public const string TrackingNativeLighthouseMotionCancellationEnabled = $"{TrackingNativeLighthouseMotionCancellation}/enabled";
        public const string TrackingNativeLighthouseMotionCancellationMocaTrackerSerial = $"{TrackingNativeLighthouseMotionCancellation}/mocaTrackerSerial";
        // gamepad
        public const string TrackingGamepadId = $"{TrackingGamepad}/id";
        //antilatency
        public const string TrackingAntiLatencyMerge = $"{TrackingAntiLatency}/merge";
        //polhemus
        public const string TrackingPolhemusSensorId = $"{TrackingPolhemus}/sensorId";
        public const string TrackingPolhemusMerge = $"{TrackingPolhemus}/merge";
        /// <summary>
        /// Same six-leaf TrackerOffset layout as under MotionCancellation above, but attached
        /// directly to this source node, one level higher.
        /// </summary>
        public const string TrackingPolhemusTrackerOffset = $"{TrackingPolhemus}/TrackerOffset";
        public const string TrackingPolhemusTrackerOffsetX = $"{TrackingPolhemusTrackerOffset}/x";
        public const string TrackingPolhemusTrackerOffsetY = $"{TrackingPolhemusTrackerOffset}/y";
        public const string TrackingPolhemusTrackerOffsetZ = $"{TrackingPolhemusTrackerOffset}/z";
        public const string TrackingPolhemusTrackerOffsetRDegX = $"{TrackingPolhemusTrackerOffset}/r_deg_x";
        public const string TrackingPolhemusTrackerOffsetRDegY = $"{TrackingPolhemusTrackerOffset}/r_deg_y";
        public const string TrackingPolhemusTrackerOffsetRDegZ = $"{TrackingPolhemusTrackerOffset}/r_deg_z";
        // debug
        public const string TrackingDebugMerge = $"{TrackingDebug}/merge";
        /// <summary>
        /// The Debug source node has pattern, speed, height and distance as leaves, and Head is a
        /// further node with its own pattern and speed.
        /// </summary>
        public const string TrackingDebugPattern = $"{TrackingDebug}/pattern";
        public const string TrackingDebugSpeed = $"{TrackingDebug}/speed";
        public const string TrackingDebugHeight = $"{TrackingDebug}/height";
        public const string TrackingDebugDistance = $"{TrackingDebug}/distance";
        public const string TrackingDebugHead = $"{TrackingDebug}/Head";
        /// <summary>
        /// The value is "/Tracking/Debug/Head/pattern". This is a different key from
        /// TrackingDebugPattern ("/Tracking/Debug/pattern"), though both end in pattern.
        /// </summary>
        public const string TrackingDebugHeadPatterd = $"{TrackingDebugHead}/pattern";
        public const string TrackingDebugHeadSpeed = $"{TrackingDebugHead}/speed";
        // imucalibration
        public const string TrackingImuCalibrationX = $"{TrackingImuCalibration}/x";
        /// <summary>
        /// Four leaves x, y, z and w. Unlike the offset nodes above, this node has no yaw leaf.
        /// </summary>
        public const string TrackingImuCalibrationY = $"{TrackingImuCalibration}/y";
        public const string TrackingImuCalibrationZ = $"{TrackingImuCalibration}/z";
        public const string TrackingImuCalibrationW = $"{TrackingImuCalibration}/w";
        #endregion

        #region Rendering Scope
        /// <summary>
        /// Most Rendering keys are flat leaves of /Rendering. Only virtualDesktop, FovRendering,
        /// upscaling and Fade also serve as parents of further keys.
        /// </summary>
        public const string RenderingSeparation = $"{Rendering}/separation";
        public const string RenderingEyeReliefOffset = $"{Rendering}/eyeReliefOffset";
        public const string RenderingCameraPositionOffset = $"{Rendering}/cameraPositionOffset";
        public const string RenderingForwardOffset = $"{Rendering}/forwardOffset";
        public const string RenderingCameraYawDeg = $"{Rendering}/cameraYawDeg";
        /// <summary>
        /// The value is "/Rendering/vfovDeg"; the Hv in the constant name does not appear in the
        /// path.
        /// </summary>
        public const string RenderingHvfovDeg = $"{Rendering}/vfovDeg";
        /// <summary>
        /// The value is "/Rendering/hfovSmallDeg", pairing with hfovBigDeg on the next line, though
        /// this constant name omits the h.
        /// </summary>
        public const string RenderingFovSmallDeg = $"{Rendering}/hfovSmallDeg";
        public const string RenderingHfovBigDeg = $"{Rendering}/hfovBigDeg";
        public const string RenderingCantedRendering = $"{Rendering}/cantedRendering";
        /// <summary>
        /// A leaf of /Rendering. A second renderQuality leaf exists at
        /// "/Rendering/FovRendering/renderQuality" and is a separate key.
        /// </summary>
        public const string RenderingRenderQuality = $"{Rendering}/renderQuality";
        public const string RenderingBrightness = $"{Rendering}/brightness";
        public const string RenderingContrast = $"{Rendering}/contrast";
        public const string RenderingProfile = $"{Rendering}/profile";
        public const string RenderingColorCorrection = $"{Rendering}/colorCorrection";
        /// <summary>
        /// enableHmdSettingsShortcut and hmdSettingsShortcut are two sibling leaves, not a parent
        /// and child.
        /// </summary>
        public const string RenderingEnableHmdSettingsShortcut = $"{Rendering}/enableHmdSettingsShortcut";
        public const string RenderingHmdSettingsShortcut = $"{Rendering}/hmdSettingsShortcut";
        /// <summary>
        /// Both a key and the prefix of six child keys; RenderingVirtualDesktopAlpha, for example,
        /// is "/Rendering/virtualDesktop/alpha".
        /// </summary>
        public const string RenderingVirtualDesktop = $"{Rendering}/virtualDesktop";
        public const string RenderingLensesCloserToCenterOffset = $"{Rendering}/lensesCloserToCenterOffset";
        public const string RenderingLensesCloserToCenterLimit = $"{Rendering}/lensesCloserToCenterLimit";
        /// <summary>
        /// FovRendering and Fade start with a capital letter, while upscaling and virtualDesktop do
        /// not. The exact case carries into every child path.
        /// </summary>
        public const string RenderingFovRendering = $"{Rendering}/FovRendering";
        public const string RenderingUpscaling = $"{Rendering}/upscaling";
        public const string RenderingFade = $"{Rendering}/Fade";
        // virtual desktop
        public const string RenderingVirtualDesktopPixelsPerMeter = $"{RenderingVirtualDesktop}/pixelsPerMeter";
        public const string RenderingVirtualDesktopSingleDesktop = $"{RenderingVirtualDesktop}/singleDesktop";
        public const string RenderingVirtualDesktopShortcutEnabled = $"{RenderingVirtualDesktop}/shortcutEnabled";
        public const string RenderingVirtualDesktopShortcut = $"{RenderingVirtualDesktop}/shortcut";
        public const string RenderingVirtualDesktopRounding = $"{RenderingVirtualDesktop}/rounding";
        public const string RenderingVirtualDesktopAlpha = $"{RenderingVirtualDesktop}/alpha";
        // FovRendering
        public const string RenderingFovRenderingVerticalSize = $"{RenderingFovRendering}/verticalSize";
        public const string RenderingFovRenderingHorizontalSize = $"{RenderingFovRendering}/horizontalSize";
        public const string RenderingFovRenderingRenderQuality = $"{RenderingFovRendering}/renderQuality";
        // upscaling
        public const string RenderingUpscalingAlogithm = $"{RenderingUpscaling}/algorithm";
        /// <summary>
        /// Leaves of /Rendering/upscaling. The constant on the line before,
        /// RenderingUpscalingAlogithm, has the value "/Rendering/upscaling/algorithm".
        /// </summary>
        public const string RenderingUpscalingQuality = $"{RenderingUpscaling}/quality";
        public const string RenderingUpscalingSharpness = $"{RenderingUpscaling}/sharpness";
        // fade
        public const string RenderingFadeHorizontal = $"{RenderingFade}/horizontal";
        public const string RenderingFadeVertical = $"{RenderingFade}/vertical";
        /// <summary>
        /// Although the name lacks Fade, the value is "/Rendering/Fade/fov". Likewise,
        /// RenderingSmooth on the next line is "/Rendering/Fade/smooth".
        /// </summary>
        public const string RenderingFov = $"{RenderingFade}/fov";
        public const string RenderingSmooth = $"{RenderingFade}/smooth";
        #endregion

        #region VrView Scope
        /// <summary>
        /// All VrView keys are flat leaves. "/VrView/eyes" and "/VrView/warping" are distinct from
        /// the /Eyes and /Warping roots despite the shared words.
        /// </summary>
        public const string VrViewOverlays = $"{VrView}/overlays";
        public const string VrViewEyes = $"{VrView}/eyes";
        public const string VrViewWarping = $"{VrView}/warping";
        public const string VrViewAlwaysOnTop = $"{VrView}/alwaysOnTop";
        public const string VrViewResolutionScale = $"{VrView}/resolutionScale";
        public const string VrViewCapturePath = $"{VrView}/capturePath";
        public const string VrViewAutoOpen = $"{VrView}/autoOpen";
        #endregion

        #region Eyes Scope
        /// <summary>
        /// Both a key and the prefix of the seven Ipd keys below. The segment Ipd is capitalized
        /// while its children are camelCase.
        /// </summary>
        public const string EyesIpd = $"{Eyes}/Ipd";
        /// <summary>
        /// "/Eyes/debug" is a leaf unrelated to the /Debug root and to the /Tracking/Debug node;
        /// each is a distinct path.
        /// </summary>
        public const string EyesDebug = $"{Eyes}/debug";
        public const string EyesHmdEyePoseCalibration = $"{Eyes}/hmdEyePoseCalibration";
        public const string EyesAdvancedEyeTracking = $"{Eyes}/advancedEyeTracking";
        public const string EyesAutostartEyeTracking = $"{Eyes}/autostartEyeTracking";
        public const string EyesAvgEyes = $"{Eyes}/avgEyes";
        public const string EyesLedIntensity = $"{Eyes}/ledIntensity";
        /// <summary>
        /// Parent of resolution, opacity and trailSize, which are declared after the Ipd children.
        /// </summary>
        public const string EyesHeatmap = $"{Eyes}/Heatmap";
        public const string EyesIpdEnableAutoIpdShortcut = $"{EyesIpd}/enableAutoIpdShortcut";
        public const string EyesIpdAutoIpdShortcut = $"{EyesIpd}/autoIpdShortcut";
        public const string EyesIpdSelectedAutoIpdCamera = $"{EyesIpd}/selectedAutoIpdCamera";
        /// <summary>
        /// Traced: EyesIpdLeftPd = "/Eyes" + "/Ipd" + "/leftPd" = "/Eyes/Ipd/leftPd"; rightPd
        /// follows the same pattern.
        /// </summary>
        public const string EyesIpdLeftPd = $"{EyesIpd}/leftPd";
        public const string EyesIpdRightPd = $"{EyesIpd}/rightPd";
        public const string EyesIpdEyePdTolerance = $"{EyesIpd}/eyePdTolerance";
        public const string EyesIpdLensPdDeadzone = $"{EyesIpd}/lensPdDeadzone";
        public const string EyesHeatmapResolution = $"{EyesHeatmap}/resolution";
        public const string EyesHeatmapOpacity = $"{EyesHeatmap}/opacity";
        public const string EyesHeatmapTrailSize = $"{EyesHeatmap}/trailSize";
        #endregion

        #region HwButton
        /// <summary>
        /// Four sibling leaves of /HwButton, one per gesture name; none of them has children.
        /// </summary>
        public const string HwButtonClick = $"{HwButton}/click";
        public const string HwButtonDoubleClick = $"{HwButton}/doubleClick";
        public const string HwButtonPress = $"{HwButton}/press";
        public const string HwButtonDoublePress = $"{HwButton}/doublePress";
        #endregion

        #region Remote Control

        /// <summary>
        /// Two flat leaves: "/RemoteControl/port" and "/RemoteControl/enabled".
        /// </summary>
        public const string RemoteControlPort = $"{RemoteControl}/port";
        public const string RemoteControlEnabled = $"{RemoteControl}/enabled";

        #endregion

        #region Debug

        /// <summary>
        /// The values are "/Debug/lefEyeX" and, on the next line, "/Debug/lefEyeY". The right-eye
        /// keys use the prefix rightEye, so the left and right segments do not share a stem.
        /// </summary>
        public const string DebugLeftEyeX = $"{Debug}/lefEyeX";
        public const string DebugLeftEyeY = $"{Debug}/lefEyeY";
        public const string DebugRightEyeX = $"{Debug}/rightEyeX";
        public const string DebugRightEyeY = $"{Debug}/rightEyeY";
        /// <summary>
        /// Three hand-tracking offset components stored as flat leaves of /Debug, not as children
        /// of a nested offset node like those under /Tracking.
        /// </summary>
        public const string DebugHandTrackingOffsetX = $"{Debug}/handTrackingOffsetX";
        public const string DebugHandTrackingOffsetY = $"{Debug}/handTrackingOffsetY";
        public const string DebugHandTrackingOffsetZ = $"{Debug}/handTrackingOffsetZ";
        public const string DebugInitGfxHotfix = $"{Debug}/initGfxHotfix";
        #endregion

        #region MR
        // Mixed reality
        public const string MrShortcut = $"{Mr}/shortcut";
        /// <summary>
        /// Despite Shortcut in its name, this key is "/Mr/autostart", directly under /Mr and not
        /// under /Mr/shortcut.
        /// </summary>
        public const string MrShortcutAutostart = $"{Mr}/autostart";
        public const string MrCameraProfile = $"{Mr}/cameraProfile";
        public const string MrLocalRemote = $"{Mr}/localRemote";
        public const string MrOverlayMode = $"{Mr}/overlayMode";
        public const string MrChromaKey = $"{Mr}/chromaKey";
        public const string MrCinemaMode = $"{Mr}/cinemaMode";
        public const string MrBlending = $"{Mr}/blending";
        public const string MrAdjustment = $"{Mr}/adjustment";
        public const string MrExposure = $"{Mr}/exposure";
        public const string MrDebug = $"{Mr}/debug";
        /// <summary>
        /// Children of MrShortcut: "/Mr/shortcut/enable" and "/Mr/shortcut/key". The leaf here is
        /// enable, where other nodes use enabled.
        /// </summary>
        public const string MrShortcutEnable = $"{MrShortcut}/enable";
        public const string MrShortcutKey = $"{MrShortcut}/key";
        /// <summary>
        /// Four leaves of "/Mr/cameraProfile": width, height, fps and flags.
        /// </summary>
        public const string MrCameraProfileWidth = $"{MrCameraProfile}/width";
        public const string MrCameraProfileHeight = $"{MrCameraProfile}/height";
        public const string MrCameraProfileFps = $"{MrCameraProfile}/fps";
        public const string MrCameraProfileFlags = $"{MrCameraProfile}/flags";
        // localremote
        public const string MrLocalRemoteLocal = $"{MrLocalRemote}/local";
        /// <summary>
        /// local and singleStream are leaves of /Mr/localRemote. leftStream and rightStream are
        /// both keys and parents.
        /// </summary>
        public const string MrLocalRemoteSingleStream = $"{MrLocalRemote}/singleStream";
        public const string MrLocalRemoteLeftStream = $"{MrLocalRemote}/leftStream";
        public const string MrLocalRemoteRightStream = $"{MrLocalRemote}/rightStream";
        /// <summary>
        /// These six keys are built from MrLocalRemote plus literal text such as "/leftStream/ip",
        /// not from MrLocalRemoteLeftStream. The value is "/Mr/localRemote/leftStream/ip", but
        /// changing the stream constants' segment would not carry over to these six.
        /// </summary>
        public const string MrLocalRemoteLeftStreamIp = $"{MrLocalRemote}/leftStream/ip";
        public const string MrLocalRemoteLeftStreamPort = $"{MrLocalRemote}/leftStream/port";
        public const string MrLocalRemoteLeftStreamStream = $"{MrLocalRemote}/leftStream/stream";
        public const string MrLocalRemoteRightStreamIp = $"{MrLocalRemote}/rightStream/ip";
        public const string MrLocalRemoteRightStreamPort = $"{MrLocalRemote}/rightStream/port";
        public const string MrLocalRemoteRightStreamStream = $"{MrLocalRemote}/rightStream/stream";
        // chromakey
        public const string MrChromaKeyType = $"{MrChromaKey}/type";
        public const string MrChromaKeyColor = $"{MrChromaKey}/color";
        public const string MrChromaKeyHueTolerance = $"{MrChromaKey}/hueTolerance";
        public const string MrChromaKeyValueTolerance = $"{MrChromaKey}/valueTolerance";
        public const string MrChromaKeyMesh = $"{MrChromaKey}/mesh";
        /// <summary>
        /// MrChromaKeyColor is both a key and the parent of h, s and v; MrChromaKeyColorS, for
        /// example, is "/Mr/chromaKey/color/s".
        /// </summary>
        public const string MrChromaKeyColorH = $"{MrChromaKeyColor}/h";
        public const string MrChromaKeyColorS = $"{MrChromaKeyColor}/s";
        public const string MrChromaKeyColorV = $"{MrChromaKeyColor}/v";
        /// <summary>
        /// The mesh node carries a file leaf and nine transform leaves (translate, rotate and scale
        /// on X, Y and Z). It also has two sub-nodes, tracking and fill, plus a reproject leaf.
        /// </summary>
        public const string MrChromaKeyMeshFile = $"{MrChromaKeyMesh}/file";
        /// <summary>
        /// The lower-case t appears in these three constant names only; the values end in
        /// translateX, translateY and translateZ.
        /// </summary>
        public const string MrChromaKeyMeshtranslateX = $"{MrChromaKeyMesh}/translateX";
        public const string MrChromaKeyMeshtranslateY = $"{MrChromaKeyMesh}/translateY";
        public const string MrChromaKeyMeshtranslateZ = $"{MrChromaKeyMesh}/translateZ";
        public const string MrChromaKeyMeshRotateX = $"{MrChromaKeyMesh}/rotateX";
        public const string MrChromaKeyMeshRotateY = $"{MrChromaKeyMesh}/rotateY";
        public const string MrChromaKeyMeshRotateZ = $"{MrChromaKeyMesh}/rotateZ";
        public const string MrChromaKeyMeshScaleX = $"{MrChromaKeyMesh}/scaleX";
        public const string MrChromaKeyMeshScaleY = $"{MrChromaKeyMesh}/scaleY";
        public const string MrChromaKeyMeshScaleZ = $"{MrChromaKeyMesh}/scaleZ";
        public const string MrChromaKeyMeshTracking = $"{MrChromaKeyMesh}/tracking";
        public const string MrChromaKeyMeshFill = $"{MrChromaKeyMesh}/fill";
        public const string MrChromaKeyMeshReproject = $"{MrChromaKeyMesh}/reproject";
        /// <summary>
        /// tracking has enabled and trackerSerialNumber children, so "/Mr/chromaKey/mesh/tracking"
        /// is a parent, not a leaf.
        /// </summary>
        public const string MrChromaKeyMeshTrackingEnabled = $"{MrChromaKeyMeshTracking}/enabled";
        public const string MrChromaKeyMeshTrackingTrackerSerialNumber = $"{MrChromaKeyMeshTracking}/trackerSerialNumber";
        public const string MrChromaKeyMeshFillEnabled = $"{MrChromaKeyMeshFill}/enabled";
        /// <summary>
        /// The value is "/Mr/chromaKey/mesh/fill/color", with r, g and b leaves under it, whereas
        /// the chroma key color above uses h, s and v.
        /// </summary>
        public const string MrChromaKeyMeshFilledColor = $"{MrChromaKeyMeshFill}/color";
        public const string MrChromaKeyMeshFilledColorR = $"{MrChromaKeyMeshFilledColor}/r";
        public const string MrChromaKeyMeshFilledColorG = $"{MrChromaKeyMeshFilledColor}/g";
        public const string MrChromaKeyMeshFilledColorB = $"{MrChromaKeyMeshFilledColor}/b";
        // cinemamode
        public const string MrCinemaModeVerticalRotation = $"{MrCinemaMode}/verticalRotation";
        public const string MrCinemaModeHorizontalRotation = $"{MrCinemaMode}/horizontalRotation";
        public const string MrCinemaModeDistance = $"{MrCinemaMode}/distance";
        public const string MrCinemaModeAttached = $"{MrCinemaMode}/attached";
        public const string MrCinemaModeStereoscopic = $"{MrCinemaMode}/stereoscopic";
        // blending
        public const string MrBlendingRoundess = $"{MrBlending}/roundness";
        /// <summary>
        /// The value is "/Mr/blending/blending", a leaf that repeats its parent's name.
        /// MrBlendingRoundess on the line before is "/Mr/blending/roundness".
        /// </summary>
        public const string MrBlendingblending = $"{MrBlending}/blending";
        public const string MrBlendingdenoise = $"{MrBlending}/denoise";
        // adjustment
        public const string MrAdjustmentLatencyCompensation = $"{MrAdjustment}/latencyCompensation";
        public const string MrAdjustmentPhysicalVirtualMix = $"{MrAdjustment}/physicalVirtualMix";
        // exposure
        public const string MrExposureAutoExposure = $"{MrExposure}/autoExposure";
        /// <summary>
        /// The value is "/Mr/exposure/shutterSpeed" in full, though the constant name is shortened.
        /// </summary>
        public const string MrExposureShuttSpeed = $"{MrExposure}/shutterSpeed";
        public const string MrExposureGain = $"{MrExposure}/gain";
        /// <summary>
        /// This is the "/Mr/exposure/upscaling" node, distinct from /Rendering/upscaling. It has
        /// only algorithm and sharpness leaves, with no quality leaf.
        /// </summary>
        public const string MrExposureUpscaling = $"{MrExposure}/upscaling";
        public const string MrExposureFovOffset = $"{MrExposure}/fovOffset";
        public const string MrExposureGamma = $"{MrExposure}/gamma";
        public const string MrExposureContrast = $"{MrExposure}/contrast";
        public const string MrExposureWhiteBalance = $"{MrExposure}/whiteBalance";
        /// <summary>
        /// autoExposure parents enabled, evCompensation and speed, while gain, gamma and contrast
        /// stay flat leaves of /Mr/exposure.
        /// </summary>
        public const string MrExposureAutoExposureEnabled = $"{MrExposureAutoExposure}/enabled";
        public const string MrExposureAutoExposureEvCompensation = $"{MrExposureAutoExposure}/evCompensation";
        public const string MrExposureAutoExposureSpeed = $"{MrExposureAutoExposure}/speed";
        public const string MrExposureUpscalingAlgorithm = $"{MrExposureUpscaling}/algorithm";
        public const string MrExposureUpscalingSharpness = $"{MrExposureUpscaling}/sharpness";
        /// <summary>
        /// fovOffset has only x and y leaves; whiteBalance below has r, g and b.
        /// </summary>
        public const string MrExposureFovOffsetX = $"{MrExposureFovOffset}/x";
        public const string MrExposureFovOffsetY = $"{MrExposureFovOffset}/y";
        public const string MrExposureWhiteBalanceR = $"{MrExposureWhiteBalance}/r";
        public const string MrExposureWhiteBalanceG = $"{MrExposureWhiteBalance}/g";
        public const string MrExposureWhiteBalanceB = $"{MrExposureWhiteBalance}/b";
        // debug
        public const string MrDebugXOffset = $"{MrDebug}/xOffset";
        /// <summary>
        /// Seven flat leaves of /Mr/debug: three offsets, ipdOffset and three rotations. They are
        /// not nested under an offset node the way the /Tracking offsets are.
        /// </summary>
        public const string MrDebugYOffset = $"{MrDebug}/yOffset";
        public const string MrDebugZOffset = $"{MrDebug}/zOffset";
        public const string MrDebugIpdOffset = $"{MrDebug}/ipdOffset";
        public const string MrDebugXRotation = $"{MrDebug}/xRotation";
        public const string MrDebugYRotation = $"{MrDebug}/yRotation";
        public const string MrDebugZRotation = $"{MrDebug}/zRotation";
        #endregion

        #region warping scope
        /// <summary>
        /// Raytracer, Resampler and Calibration are capitalized sub-nodes, and UseSdkWarping is a
        /// capitalized leaf; the leaves below them are camelCase.
        /// </summary>
        public const string WarpingRaytracer = $"{Warping}/Raytracer";
        public const string WarpingResampler = $"{Warping}/Resampler";
        public const string WarpingCalibration = $"{Warping}/Calibration";
        public const string WarpingUseSdkWarping = $"{Warping}/UseSdkWarping";
        /// <summary>
        /// Raytracer has only resolutionWidth, while Resampler has both resolutionWidth and
        /// resolutionHeight.
        /// </summary>
        public const string WarpingRaytracerResolutionWidth = $"{WarpingRaytracer}/resolutionWidth";
        public const string WarpingResamplerResolutionWidth = $"{WarpingResampler}/resolutionWidth";
        public const string WarpingResamplerResolutionHeight = $"{WarpingResampler}/resolutionHeight";
        /// <summary>
        /// Four display-shift components, X and Y for each side, all directly under
        /// "/Warping/Calibration".
        /// </summary>
        public const string WarpingCalibrationLeftDisplayShiftX = $"{WarpingCalibration}/leftDisplayShiftX";
        public const string WarpingCalibrationLeftDisplayShiftY = $"{WarpingCalibration}/leftDisplayShiftY";
        public const string WarpingCalibrationRightDisplayShiftX = $"{WarpingCalibration}/rightDisplayShiftX";
        public const string WarpingCalibrationRightDisplayShiftY = $"{WarpingCalibration}/rightDisplayShiftY";
        #endregion

        #region imu scope
        /// <summary>
        /// Two capitalized leaves, followed by the same loggerName, logLevel and loggerType trio
        /// found under /Hands and /System/DevComClient.
        /// </summary>
        public const string ImuRawImuSdkIntegration = $"{Imu}/RawImuSdkIntegration";
        public const string ImuMerge3Imus = $"{Imu}/Merge3Imus";
        public const string ImuLoggerName = $"{Imu}/loggerName";
        public const string ImuLogLevel = $"{Imu}/logLevel";
        public const string ImuLoggerType = $"{Imu}/loggerType";
        #endregion

        #region hands scope
        /// <summary>
        /// UseMdht is a leaf at "/Hands/UseMdht", while Mdht below is a separate node at
        /// "/Hands/Mdht"; the two exist side by side.
        /// </summary>
        public const string HandsUseMdht = $"{Hands}/UseMdht";
        public const string HandsShowHandsInGui = $"{Hands}/ShowHandsInGui";
        public const string HandsMode = $"{Hands}/Mode";
        public const string HandsHeadset = $"{Hands}/Headset";
        public const string HandsMdht = $"{Hands}/Mdht";
        public const string HandsLoggerName = $"{Hands}/loggerName";
        public const string HandsLogLevel = $"{Hands}/logLevel";
        public const string HandsLoggerType = $"{Hands}/loggerType";
        public const string HandsHeadsetLeapSerial = $"{HandsHeadset}/LeapSerial";
        public const string HandsMdhtConstellation = $"{HandsMdht}/Constellation";
        /// <summary>
        /// Traced: HandsMdhtConstellationPath = "/Hands" + "/Mdht" + "/Constellation" + "/path" =
        /// "/Hands/Mdht/Constellation/path", the deepest hands key.
        /// </summary>
        public const string HandsMdhtConstellationPath = $"{HandsMdhtConstellation}/path";
        #endregion

        #region logger scope
        /// <summary>
        /// Udp is the only node under /Logger. host, port and force are its leaves, for example
        /// "/Logger/Udp/port".
        /// </summary>
        public const string LoggerUdp = $"{Logger}/Udp";
        public const string LoggerUdpHost = $"{LoggerUdp}/host";
        public const string LoggerUdpPort = $"{LoggerUdp}/port";
        public const string LoggerUdpForce = $"{LoggerUdp}/force";
        #endregion

        #region OpenVrDriver scope
        /// <summary>
        /// The only key under the OpenVrDriver root: "/OpenVrDriver/RefresherDelayMs", a
        /// capitalized leaf.
        /// </summary>
        public const string OpenVrDriverRefresherDelayMs = $"{OpenVrDriver}/RefresherDelayMs";
        #endregion
    }
}
