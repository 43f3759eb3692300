namespace VR.Tool.WpfApp.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ResourcesElletor {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesElletor() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VR.Tool.WpfApp.Localization.ResourcesElletor", typeof(ResourcesElletor).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AdvancedSettings_CantedRendering {
            get {
                return ResourceManager.GetString("AdvancedSettings_CantedRendering", resourceCulture);
            }
        }
        
        public static string AdvancedSettings_Correction {
            get {
                return ResourceManager.GetString("AdvancedSettings_Correction", resourceCulture);
            }
        }
        
        public static string AdvancedSettings_FieldOfView {
            get {
                return ResourceManager.GetString("AdvancedSettings_FieldOfView", resourceCulture);
            }
        }
        
        public static string AdvancedSettings_HorizontalInner {
            get {
                return ResourceManager.GetString("AdvancedSettings_HorizontalInner", resourceCulture);
            }
        }
        
        public static string AdvancedSettings_HorizontalPeripheral {
            get {
                return ResourceManager.GetString("AdvancedSettings_HorizontalPeripheral", resourceCulture);
            }
        }
        
        public static string AdvancedSettings_PhysicalVirtualPosition {
            get {
                return ResourceManager.GetString("AdvancedSettings_PhysicalVirtualPosition", resourceCulture);
            }
        }
        
        public static string AdvancedSettings_Profile {
            get {
                return ResourceManager.GetString("AdvancedSettings_Profile", resourceCulture);
            }
        }
        
        public static string AdvancedSettings_Reset {
            get {
                return ResourceManager.GetString("AdvancedSettings_Reset", resourceCulture);
            }
        }
        
        public static string AdvancedSettings_Vertical {
            get {
                return ResourceManager.GetString("AdvancedSettings_Vertical", resourceCulture);
            }
        }
        
        public static string Common_Start {
            get {
                return ResourceManager.GetString("Common_Start", resourceCulture);
            }
        }
        
        public static string Common_Stop {
            get {
                return ResourceManager.GetString("Common_Stop", resourceCulture);
            }
        }
        
        public static string ConnectedHeadset_AutoIpd_ToolTip {
            get {
                return ResourceManager.GetString("ConnectedHeadset_AutoIpd_ToolTip", resourceCulture);
            }
        }
        
        public static string ConnectedHeadset_ConnectedHeadset {
            get {
                return ResourceManager.GetString("ConnectedHeadset_ConnectedHeadset", resourceCulture);
            }
        }
        
        public static string ConnectedHeadset_EyeTracking {
            get {
                return ResourceManager.GetString("ConnectedHeadset_EyeTracking", resourceCulture);
            }
        }
        
        public static string ConnectedHeadset_Off {
            get {
                return ResourceManager.GetString("ConnectedHeadset_Off", resourceCulture);
            }
        }
        
        public static string ConnectedHeadset_On {
            get {
                return ResourceManager.GetString("ConnectedHeadset_On", resourceCulture);
            }
        }
        
        public static string ConnectedHeadset_WizardSecondLine {
            get {
                return ResourceManager.GetString("ConnectedHeadset_WizardSecondLine", resourceCulture);
            }
        }
        
        public static string Debug_ModulesEnabled {
            get {
                return ResourceManager.GetString("Debug_ModulesEnabled", resourceCulture);
            }
        }
        
        public static string Debug_ModulesModules {
            get {
                return ResourceManager.GetString("Debug_ModulesModules", resourceCulture);
            }
        }
        
        public static string Debug_ModulesName {
            get {
                return ResourceManager.GetString("Debug_ModulesName", resourceCulture);
            }
        }
        
        public static string DriversSettings_Install {
            get {
                return ResourceManager.GetString("DriversSettings_Install", resourceCulture);
            }
        }
        
        public static string DriversSettings_OpenXr {
            get {
                return ResourceManager.GetString("DriversSettings_OpenXr", resourceCulture);
            }
        }
        
        public static string DriversSettings_Repair {
            get {
                return ResourceManager.GetString("DriversSettings_Repair", resourceCulture);
            }
        }
        
        public static string DriversSettings_SteamVr {
            get {
                return ResourceManager.GetString("DriversSettings_SteamVr", resourceCulture);
            }
        }
        
        public static string DriversSettings_Uninstall {
            get {
                return ResourceManager.GetString("DriversSettings_Uninstall", resourceCulture);
            }
        }
        
        public static string DriversSettings_ElletorService {
            get {
                return ResourceManager.GetString("DriversSettings_ElletorService", resourceCulture);
            }
        }
        
        public static string ExposureSettings_Reset {
            get {
                return ResourceManager.GetString("ExposureSettings_Reset", resourceCulture);
            }
        }
        
        public static string EyesSettings_AutoIpd {
            get {
                return ResourceManager.GetString("EyesSettings_AutoIpd", resourceCulture);
            }
        }
        
        public static string EyesSettings_AutoIpdRun {
            get {
                return ResourceManager.GetString("EyesSettings_AutoIpdRun", resourceCulture);
            }
        }
        
        public static string EyesSettings_CalibrationMode {
            get {
                return ResourceManager.GetString("EyesSettings_CalibrationMode", resourceCulture);
            }
        }
        
        public static string EyesSettings_Clear {
            get {
                return ResourceManager.GetString("EyesSettings_Clear", resourceCulture);
            }
        }
        
        public static string EyesSettings_ClearHeatmap {
            get {
                return ResourceManager.GetString("EyesSettings_ClearHeatmap", resourceCulture);
            }
        }
        
        public static string EyesSettings_EnableEyeTracking {
            get {
                return ResourceManager.GetString("EyesSettings_EnableEyeTracking", resourceCulture);
            }
        }
        
        public static string EyesSettings_EyeTracking {
            get {
                return ResourceManager.GetString("EyesSettings_EyeTracking", resourceCulture);
            }
        }
        
        public static string EyesSettings_HeadsetOverlay {
            get {
                return ResourceManager.GetString("EyesSettings_HeadsetOverlay", resourceCulture);
            }
        }
        
        public static string EyesSettings_HeatmapTextureResolution {
            get {
                return ResourceManager.GetString("EyesSettings_HeatmapTextureResolution", resourceCulture);
            }
        }
        
        public static string EyesSettings_HeatmapType {
            get {
                return ResourceManager.GetString("EyesSettings_HeatmapType", resourceCulture);
            }
        }
        
        public static string EyesSettings_LayerOpacity {
            get {
                return ResourceManager.GetString("EyesSettings_LayerOpacity", resourceCulture);
            }
        }
        
        public static string EyesSettings_ShowHeatmap {
            get {
                return ResourceManager.GetString("EyesSettings_ShowHeatmap", resourceCulture);
            }
        }
        
        public static string FirmwareSettings_Firmware {
            get {
                return ResourceManager.GetString("FirmwareSettings_Firmware", resourceCulture);
            }
        }
        
        public static string FirmwareSettings_Restore {
            get {
                return ResourceManager.GetString("FirmwareSettings_Restore", resourceCulture);
            }
        }
        
        public static string FirmwareSettings_SerialNumber {
            get {
                return ResourceManager.GetString("FirmwareSettings_SerialNumber", resourceCulture);
            }
        }
        
        public static string FirmwareSettings_Version {
            get {
                return ResourceManager.GetString("FirmwareSettings_Version", resourceCulture);
            }
        }
        
        public static string HandsSettings_Status {
            get {
                return ResourceManager.GetString("HandsSettings_Status", resourceCulture);
            }
        }
        
        public static string InstallationProgress_Installed {
            get {
                return ResourceManager.GetString("InstallationProgress_Installed", resourceCulture);
            }
        }
        
        public static string LighthouseSettings_InternalSensorMerge {
            get {
                return ResourceManager.GetString("LighthouseSettings_InternalSensorMerge", resourceCulture);
            }
        }
        
        public static string LighthouseSettings_LegacyInput {
            get {
                return ResourceManager.GetString("LighthouseSettings_LegacyInput", resourceCulture);
            }
        }
        
        public static string LighthouseSettings_MotionCancellation {
            get {
                return ResourceManager.GetString("LighthouseSettings_MotionCancellation", resourceCulture);
            }
        }
        
        public static string LighthouseSettings_RefreshIds {
            get {
                return ResourceManager.GetString("LighthouseSettings_RefreshIds", resourceCulture);
            }
        }
        
        public static string LighthouseSettings_TrackerId {
            get {
                return ResourceManager.GetString("LighthouseSettings_TrackerId", resourceCulture);
            }
        }
        
        public static string MaskingSettings_3DMeshFile {
            get {
                return ResourceManager.GetString("MaskingSettings_3DMeshFile", resourceCulture);
            }
        }
        
        public static string MaskingSettings_Color {
            get {
                return ResourceManager.GetString("MaskingSettings_Color", resourceCulture);
            }
        }
        
        public static string MaskingSettings_Distance {
            get {
                return ResourceManager.GetString("MaskingSettings_Distance", resourceCulture);
            }
        }
        
        public static string MaskingSettings_EnableMeshMasking {
            get {
                return ResourceManager.GetString("MaskingSettings_EnableMeshMasking", resourceCulture);
            }
        }
        
        public static string MaskingSettings_FillWithColor {
            get {
                return ResourceManager.GetString("MaskingSettings_FillWithColor", resourceCulture);
            }
        }
        
        public static string MaskingSettings_Finetune {
            get {
                return ResourceManager.GetString("MaskingSettings_Finetune", resourceCulture);
            }
        }
        
        public static string MaskingSettings_HeadsetAttached {
            get {
                return ResourceManager.GetString("MaskingSettings_HeadsetAttached", resourceCulture);
            }
        }
        
        public static string MaskingSettings_HorizontalRotation {
            get {
                return ResourceManager.GetString("MaskingSettings_HorizontalRotation", resourceCulture);
            }
        }
        
        public static string MaskingSettings_HueTolerance {
            get {
                return ResourceManager.GetString("MaskingSettings_HueTolerance", resourceCulture);
            }
        }
        
        public static string MaskingSettings_LighthouseTracker {
            get {
                return ResourceManager.GetString("MaskingSettings_LighthouseTracker", resourceCulture);
            }
        }
        
        public static string MaskingSettings_Reproject {
            get {
                return ResourceManager.GetString("MaskingSettings_Reproject", resourceCulture);
            }
        }
        
        public static string MaskingSettings_SaturationTolerance {
            get {
                return ResourceManager.GetString("MaskingSettings_SaturationTolerance", resourceCulture);
            }
        }
        
        public static string MaskingSettings_Scale {
            get {
                return ResourceManager.GetString("MaskingSettings_Scale", resourceCulture);
            }
        }
        
        public static string MaskingSettings_ShowMesh {
            get {
                return ResourceManager.GetString("MaskingSettings_ShowMesh", resourceCulture);
            }
        }
        
        public static string MaskingSettings_StereoscopicVideo {
            get {
                return ResourceManager.GetString("MaskingSettings_StereoscopicVideo", resourceCulture);
            }
        }
        
        public static string MaskingSettings_Tracking {
            get {
                return ResourceManager.GetString("MaskingSettings_Tracking", resourceCulture);
            }
        }
        
        public static string MaskingSettings_Type {
            get {
                return ResourceManager.GetString("MaskingSettings_Type", resourceCulture);
            }
        }
        
        public static string MaskingSettings_Uniform {
            get {
                return ResourceManager.GetString("MaskingSettings_Uniform", resourceCulture);
            }
        }
        
        public static string MaskingSettings_Update {
            get {
                return ResourceManager.GetString("MaskingSettings_Update", resourceCulture);
            }
        }
        
        public static string MaskingSettings_ValueTolerance {
            get {
                return ResourceManager.GetString("MaskingSettings_ValueTolerance", resourceCulture);
            }
        }
        
        public static string MaskingSettings_VerticalRotation {
            get {
                return ResourceManager.GetString("MaskingSettings_VerticalRotation", resourceCulture);
            }
        }
        
        public static string MaskingSettings_Wireframe {
            get {
                return ResourceManager.GetString("MaskingSettings_Wireframe", resourceCulture);
            }
        }
        
        public static string MixedRealityFirmwareSettings_Firmware {
            get {
                return ResourceManager.GetString("MixedRealityFirmwareSettings_Firmware", resourceCulture);
            }
        }
        
        public static string MixedRealityFirmwareSettings_Restore {
            get {
                return ResourceManager.GetString("MixedRealityFirmwareSettings_Restore", resourceCulture);
            }
        }
        
        public static string MixedRealityFirmwareSettings_Update {
            get {
                return ResourceManager.GetString("MixedRealityFirmwareSettings_Update", resourceCulture);
            }
        }
        
        public static string MixedRealityFirmwareSettings_Version {
            get {
                return ResourceManager.GetString("MixedRealityFirmwareSettings_Version", resourceCulture);
            }
        }
        
        public static string MixedRealityGeneralSettings_Connection {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Connection", resourceCulture);
            }
        }
        
        public static string MixedRealityGeneralSettings_Enable {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Enable", resourceCulture);
            }
        }
        
        public static string MixedRealityGeneralSettings_NightVision {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_NightVision", resourceCulture);
            }
        }
        
        public static string MixedRealityGeneralSettings_Off {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Off", resourceCulture);
            }
        }
        
        public static string MixedRealityGeneralSettings_On {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_On", resourceCulture);
            }
        }
        
        public static string MixedRealityGeneralSettings_OpenOnStart {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_OpenOnStart", resourceCulture);
            }
        }
        
        public static string MixedRealityGeneralSettings_Profile {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Profile", resourceCulture);
            }
        }
        
        public static string MixedRealityGeneralSettings_Status {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Status", resourceCulture);
            }
        }
        
        public static string MixedRealityGeneralSettings_Test {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Test", resourceCulture);
            }
        }
        
        public static string MyHeadset_Runtime {
            get {
                return ResourceManager.GetString("MyHeadset_Runtime", resourceCulture);
            }
        }
        
        public static string MyHeadset_Tracking {
            get {
                return ResourceManager.GetString("MyHeadset_Tracking", resourceCulture);
            }
        }
        
        public static string MyHeadset_ElletorService {
            get {
                return ResourceManager.GetString("MyHeadset_ElletorService", resourceCulture);
            }
        }
        
        public static string MyHeadset_VRTool {
            get {
                return ResourceManager.GetString("MyHeadset_VRTool", resourceCulture);
            }
        }
        
        public static string MyHeadsetToolToolTip_Info {
            get {
                return ResourceManager.GetString("MyHeadsetToolToolTip_Info", resourceCulture);
            }
        }
        
        public static string MyHeadsetToolToolTip_OnOff {
            get {
                return ResourceManager.GetString("MyHeadsetToolToolTip_OnOff", resourceCulture);
            }
        }
        
        public static string MyHeadsetToolToolTip_Settings {
            get {
                return ResourceManager.GetString("MyHeadsetToolToolTip_Settings", resourceCulture);
            }
        }
        
        public static string OverviewSettings_OriginX {
            get {
                return ResourceManager.GetString("OverviewSettings_OriginX", resourceCulture);
            }
        }
        
        public static string OverviewSettings_OriginY {
            get {
                return ResourceManager.GetString("OverviewSettings_OriginY", resourceCulture);
            }
        }
        
        public static string OverviewSettings_OriginZ {
            get {
                return ResourceManager.GetString("OverviewSettings_OriginZ", resourceCulture);
            }
        }
        
        public static string OverviewSettings_Reset {
            get {
                return ResourceManager.GetString("OverviewSettings_Reset", resourceCulture);
            }
        }
        
        public static string OverviewSettings_RestoreDefaults {
            get {
                return ResourceManager.GetString("OverviewSettings_RestoreDefaults", resourceCulture);
            }
        }
        
        public static string PowerSettings_Hibernate {
            get {
                return ResourceManager.GetString("PowerSettings_Hibernate", resourceCulture);
            }
        }
        
        public static string PowerSettings_ScreenOff {
            get {
                return ResourceManager.GetString("PowerSettings_ScreenOff", resourceCulture);
            }
        }
        
        public static string PowerSettings_Sleep {
            get {
                return ResourceManager.GetString("PowerSettings_Sleep", resourceCulture);
            }
        }
        
        public static string RenderingProfileType_Custom {
            get {
                return ResourceManager.GetString("RenderingProfileType_Custom", resourceCulture);
            }
        }
        
        public static string RenderingProfileType_Predefined {
            get {
                return ResourceManager.GetString("RenderingProfileType_Predefined", resourceCulture);
            }
        }
        
        public static string ScreenSettings_ComboBoxDescription {
            get {
                return ResourceManager.GetString("ScreenSettings_ComboBoxDescription", resourceCulture);
            }
        }
        
        public static string ScreenSettings_NightVision {
            get {
                return ResourceManager.GetString("ScreenSettings_NightVision", resourceCulture);
            }
        }
        
        public static string ScreenSettings_Reset {
            get {
                return ResourceManager.GetString("ScreenSettings_Reset", resourceCulture);
            }
        }
        
        public static string SearchControl_Placeholder {
            get {
                return ResourceManager.GetString("SearchControl_Placeholder", resourceCulture);
            }
        }
        
        public static string SoundSettings_PlayingSound {
            get {
                return ResourceManager.GetString("SoundSettings_PlayingSound", resourceCulture);
            }
        }
        
        public static string SoundSettings_PressButtonToRecordSound {
            get {
                return ResourceManager.GetString("SoundSettings_PressButtonToRecordSound", resourceCulture);
            }
        }
        
        public static string SoundSettings_RecordingSound {
            get {
                return ResourceManager.GetString("SoundSettings_RecordingSound", resourceCulture);
            }
        }
        
        public static string ToolUpdate_NewVersionAvailable {
            get {
                return ResourceManager.GetString("ToolUpdate_NewVersionAvailable", resourceCulture);
            }
        }
        
        public static string TrackingArtAxes_YUp {
            get {
                return ResourceManager.GetString("TrackingArtAxes_YUp", resourceCulture);
            }
        }
        
        public static string TrackingArtAxes_ZUp {
            get {
                return ResourceManager.GetString("TrackingArtAxes_ZUp", resourceCulture);
            }
        }
        
        public static string UpscalingSettings_Sharpness {
            get {
                return ResourceManager.GetString("UpscalingSettings_Sharpness", resourceCulture);
            }
        }
        
        public static string VirtualDesktopSettings_Alpha {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_Alpha", resourceCulture);
            }
        }
        
        public static string VirtualDesktopSettings_PixelsPerMeter {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_PixelsPerMeter", resourceCulture);
            }
        }
        
        public static string VirtualDesktopSettings_Reset {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_Reset", resourceCulture);
            }
        }
        
        public static string VirtualDesktopSettings_ResetPosition {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_ResetPosition", resourceCulture);
            }
        }
        
        public static string VirtualDesktopSettings_Rounding {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_Rounding", resourceCulture);
            }
        }
        
        public static string VirtualDesktopSettings_Show {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_Show", resourceCulture);
            }
        }
        
        public static string VirtualDesktopSettings_SingleDesktop {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_SingleDesktop", resourceCulture);
            }
        }
        
        public static string ElletorServicePopup_CantEnableService {
            get {
                return ResourceManager.GetString("ElletorServicePopup_CantEnableService", resourceCulture);
            }
        }
        
        public static string ElletorServicePopup_CheckingElletorService {
            get {
                return ResourceManager.GetString("ElletorServicePopup_CheckingElletorService", resourceCulture);
            }
        }
        
        public static string ElletorServicePopup_FailRunService {
            get {
                return ResourceManager.GetString("ElletorServicePopup_FailRunService", resourceCulture);
            }
        }
        
        public static string ElletorServicePopup_InstallFailure {
            get {
                return ResourceManager.GetString("ElletorServicePopup_InstallFailure", resourceCulture);
            }
        }
        
        public static string ElletorServicePopup_UnknownError {
            get {
                return ResourceManager.GetString("ElletorServicePopup_UnknownError", resourceCulture);
            }
        }
        
        public static string ElletorServicePopup_UpdatingElletorService {
            get {
                return ResourceManager.GetString("ElletorServicePopup_UpdatingElletorService", resourceCulture);
            }
        }
        
        public static string VrViewSettings_Capture {
            get {
                return ResourceManager.GetString("VrViewSettings_Capture", resourceCulture);
            }
        }
        
        public static string VrViewSettings_EnableVrView {
            get {
                return ResourceManager.GetString("VrViewSettings_EnableVrView", resourceCulture);
            }
        }
        
        public static string VrViewSettings_EnableWarping {
            get {
                return ResourceManager.GetString("VrViewSettings_EnableWarping", resourceCulture);
            }
        }
        
        public static string VrViewSettings_MixedReality {
            get {
                return ResourceManager.GetString("VrViewSettings_MixedReality", resourceCulture);
            }
        }
        
        public static string VrViewSettings_Path {
            get {
                return ResourceManager.GetString("VrViewSettings_Path", resourceCulture);
            }
        }
        
        public static string VrViewSettings_Resolution {
            get {
                return ResourceManager.GetString("VrViewSettings_Resolution", resourceCulture);
            }
        }
        
        public static string VrViewSettings_Snapshot {
            get {
                return ResourceManager.GetString("VrViewSettings_Snapshot", resourceCulture);
            }
        }
        
        public static string VrViewSettings_StopRecording {
            get {
                return ResourceManager.GetString("VrViewSettings_StopRecording", resourceCulture);
            }
        }
        
        public static string VrViewSettings_Video {
            get {
                return ResourceManager.GetString("VrViewSettings_Video", resourceCulture);
            }
        }
        
        public static string VrViewSettings_VrView {
            get {
                return ResourceManager.GetString("VrViewSettings_VrView", resourceCulture);
            }
        }
        
        public static string WizardCommon_AlreadyInstalled {
            get {
                return ResourceManager.GetString("WizardCommon_AlreadyInstalled", resourceCulture);
            }
        }
        
        public static string WizardCommon_Connected {
            get {
                return ResourceManager.GetString("WizardCommon_Connected", resourceCulture);
            }
        }
        
        public static string WizardCommon_Install {
            get {
                return ResourceManager.GetString("WizardCommon_Install", resourceCulture);
            }
        }
        
        public static string WizardCommon_Installed {
            get {
                return ResourceManager.GetString("WizardCommon_Installed", resourceCulture);
            }
        }
        
        public static string WizardCommon_Next {
            get {
                return ResourceManager.GetString("WizardCommon_Next", resourceCulture);
            }
        }
        
        public static string WizardCommon_NotConnected {
            get {
                return ResourceManager.GetString("WizardCommon_NotConnected", resourceCulture);
            }
        }
        
        public static string WizardCommon_NotInstalled {
            get {
                return ResourceManager.GetString("WizardCommon_NotInstalled", resourceCulture);
            }
        }
        
        public static string WizardCommon_Setup {
            get {
                return ResourceManager.GetString("WizardCommon_Setup", resourceCulture);
            }
        }
        
        public static string WizardCommon_Skipped {
            get {
                return ResourceManager.GetString("WizardCommon_Skipped", resourceCulture);
            }
        }
        
        public static string WizardCommon_Status {
            get {
                return ResourceManager.GetString("WizardCommon_Status", resourceCulture);
            }
        }
        
        public static string WizardConnectionPage_Caption {
            get {
                return ResourceManager.GetString("WizardConnectionPage_Caption", resourceCulture);
            }
        }
        
        public static string WizardConnectionPage_Dc {
            get {
                return ResourceManager.GetString("WizardConnectionPage_Dc", resourceCulture);
            }
        }
        
        public static string WizardConnectionPage_DisplayPort {
            get {
                return ResourceManager.GetString("WizardConnectionPage_DisplayPort", resourceCulture);
            }
        }
        
        public static string WizardConnectionPage_Mr {
            get {
                return ResourceManager.GetString("WizardConnectionPage_Mr", resourceCulture);
            }
        }
        
        public static string WizardConnectionPage_MrCameraLeft {
            get {
                return ResourceManager.GetString("WizardConnectionPage_MrCameraLeft", resourceCulture);
            }
        }
        
        public static string WizardConnectionPage_MrCameraRight {
            get {
                return ResourceManager.GetString("WizardConnectionPage_MrCameraRight", resourceCulture);
            }
        }
        
        public static string WizardConnectionPage_Power {
            get {
                return ResourceManager.GetString("WizardConnectionPage_Power", resourceCulture);
            }
        }
        
        public static string WizardConnectionPage_Usb {
            get {
                return ResourceManager.GetString("WizardConnectionPage_Usb", resourceCulture);
            }
        }
        
        public static string WizardDriversPage_SteamVrDriver {
            get {
                return ResourceManager.GetString("WizardDriversPage_SteamVrDriver", resourceCulture);
            }
        }
        
        public static string WizardDriversPage_UltraleapDriver {
            get {
                return ResourceManager.GetString("WizardDriversPage_UltraleapDriver", resourceCulture);
            }
        }
        
        public static string WizardDriversPage_ElletorDrivers {
            get {
                return ResourceManager.GetString("WizardDriversPage_ElletorDrivers", resourceCulture);
            }
        }
        
        public static string WizardDriversPage_ElletorOpenXr {
            get {
                return ResourceManager.GetString("WizardDriversPage_ElletorOpenXr", resourceCulture);
            }
        }
        
        public static string WizardDriversPage_ElletorRuntime {
            get {
                return ResourceManager.GetString("WizardDriversPage_ElletorRuntime", resourceCulture);
            }
        }
        
        public static string WizardHandTracking_Caption {
            get {
                return ResourceManager.GetString("WizardHandTracking_Caption", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_Caption {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_Caption", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_DiskSpaceInfo {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_DiskSpaceInfo", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_DriverNotRecommended {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_DriverNotRecommended", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_DriverNotSupported {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_DriverNotSupported", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_DriverNotVerified {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_DriverNotVerified", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_GraphicsCardInfo {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_GraphicsCardInfo", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_GraphicsDriverInfo {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_GraphicsDriverInfo", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_NotRecognized {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_NotRecognized", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_NotSupported {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_NotSupported", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_RamInfo {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_RamInfo", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_Recommended {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_Recommended", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_Usb {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_Usb", resourceCulture);
            }
        }
        
        public static string WizardHardwareCheck_UsbInfo {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_UsbInfo", resourceCulture);
            }
        }
        
        public static string WizardOpenXrDriver_Description {
            get {
                return ResourceManager.GetString("WizardOpenXrDriver_Description", resourceCulture);
            }
        }
        
        public static string WizardOpenXrPage_Caption {
            get {
                return ResourceManager.GetString("WizardOpenXrPage_Caption", resourceCulture);
            }
        }
        
        public static string WizardPoipupWindow_SetupWizard {
            get {
                return ResourceManager.GetString("WizardPoipupWindow_SetupWizard", resourceCulture);
            }
        }
        
        public static string WizardReadyToGo_YouAreReadyToGo {
            get {
                return ResourceManager.GetString("WizardReadyToGo_YouAreReadyToGo", resourceCulture);
            }
        }
        
        public static string WizardReadyToGoPage_Start {
            get {
                return ResourceManager.GetString("WizardReadyToGoPage_Start", resourceCulture);
            }
        }
        
        public static string WizardSteamVr_Description {
            get {
                return ResourceManager.GetString("WizardSteamVr_Description", resourceCulture);
            }
        }
        
        public static string WizardSteamVrPage_Caption {
            get {
                return ResourceManager.GetString("WizardSteamVrPage_Caption", resourceCulture);
            }
        }
        
        public static string WizardSummary_Caption {
            get {
                return ResourceManager.GetString("WizardSummary_Caption", resourceCulture);
            }
        }
        
        public static string WizardTrackingSystem_Caption {
            get {
                return ResourceManager.GetString("WizardTrackingSystem_Caption", resourceCulture);
            }
        }
        
        public static string WizardTrackingSystem_SetupGuide {
            get {
                return ResourceManager.GetString("WizardTrackingSystem_SetupGuide", resourceCulture);
            }
        }
        
        public static string WizardTrackingSystem_Tracking {
            get {
                return ResourceManager.GetString("WizardTrackingSystem_Tracking", resourceCulture);
            }
        }
        
        public static string WizardUltraleapDriver_Description {
            get {
                return ResourceManager.GetString("WizardUltraleapDriver_Description", resourceCulture);
            }
        }
        
        public static string WizardElletorRuntime_Caption {
            get {
                return ResourceManager.GetString("WizardElletorRuntime_Caption", resourceCulture);
            }
        }
        
        public static string WizardElletorRuntime_Description {
            get {
                return ResourceManager.GetString("WizardElletorRuntime_Description", resourceCulture);
            }
        }
        
        public static string WizardWelcomePage_SelectYourHeadset {
            get {
                return ResourceManager.GetString("WizardWelcomePage_SelectYourHeadset", resourceCulture);
            }
        }
        
        public static string WizardWelcomePage_Welcome {
            get {
                return ResourceManager.GetString("WizardWelcomePage_Welcome", resourceCulture);
            }
        }
    }
}
