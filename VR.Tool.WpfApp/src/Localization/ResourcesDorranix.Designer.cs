namespace VR.Tool.WpfApp.Localization {
    using System;
    
    
    /// <summary>
    ///   Una classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // mediante uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ResourcesDorranix {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesDorranix() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VR.Tool.WpfApp.Localization.ResourcesDorranix", typeof(ResourcesDorranix).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Canted rendering.
        /// </summary>
        public static string AdvancedSettings_CantedRendering {
            get {
                return ResourceManager.GetString("AdvancedSettings_CantedRendering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Correction.
        /// </summary>
        public static string AdvancedSettings_Correction {
            get {
                return ResourceManager.GetString("AdvancedSettings_Correction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Field of view.
        /// </summary>
        public static string AdvancedSettings_FieldOfView {
            get {
                return ResourceManager.GetString("AdvancedSettings_FieldOfView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Horizontal inner.
        /// </summary>
        public static string AdvancedSettings_HorizontalInner {
            get {
                return ResourceManager.GetString("AdvancedSettings_HorizontalInner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Horizontal peripheral.
        /// </summary>
        public static string AdvancedSettings_HorizontalPeripheral {
            get {
                return ResourceManager.GetString("AdvancedSettings_HorizontalPeripheral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Physical/virtual position.
        /// </summary>
        public static string AdvancedSettings_PhysicalVirtualPosition {
            get {
                return ResourceManager.GetString("AdvancedSettings_PhysicalVirtualPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Profile.
        /// </summary>
        public static string AdvancedSettings_Profile {
            get {
                return ResourceManager.GetString("AdvancedSettings_Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reset.
        /// </summary>
        public static string AdvancedSettings_Reset {
            get {
                return ResourceManager.GetString("AdvancedSettings_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Vertical.
        /// </summary>
        public static string AdvancedSettings_Vertical {
            get {
                return ResourceManager.GetString("AdvancedSettings_Vertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Buttons.
        /// </summary>
        public static string ButtonSettings_Buttons {
            get {
                return ResourceManager.GetString("ButtonSettings_Buttons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select the file to be launched when pressing a button or shortcut on the visor.
        /// </summary>
        public static string ButtonSettings_FilePath {
            get {
                return ResourceManager.GetString("ButtonSettings_FilePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set a keyboard shortcut to be started by pressing a button on the visor.
        /// </summary>
        public static string ButtonSettings_KeyboardShortcut {
            get {
                return ResourceManager.GetString("ButtonSettings_KeyboardShortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 1st Left button.
        /// </summary>
        public static string ButtonSettings_Left1Button {
            get {
                return ResourceManager.GetString("ButtonSettings_Left1Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2nd Left button.
        /// </summary>
        public static string ButtonSettings_Left2Button {
            get {
                return ResourceManager.GetString("ButtonSettings_Left2Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 1st Right button.
        /// </summary>
        public static string ButtonSettings_Right1Button {
            get {
                return ResourceManager.GetString("ButtonSettings_Right1Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2nd Right button.
        /// </summary>
        public static string ButtonSettings_Right2Button {
            get {
                return ResourceManager.GetString("ButtonSettings_Right2Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Click to select the file to open.
        /// </summary>
        public static string ButtonSettings_SelectFile {
            get {
                return ResourceManager.GetString("ButtonSettings_SelectFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set Shortcut.
        /// </summary>
        public static string ButtonSettings_SetShortcut {
            get {
                return ResourceManager.GetString("ButtonSettings_SetShortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Keyboard shortcut.
        /// </summary>
        public static string ButtonSettings_Shortcut_PopupCaption {
            get {
                return ResourceManager.GetString("ButtonSettings_Shortcut_PopupCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Start.
        /// </summary>
        public static string Common_Start {
            get {
                return ResourceManager.GetString("Common_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stop.
        /// </summary>
        public static string Common_Stop {
            get {
                return ResourceManager.GetString("Common_Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Remember to put on your VR headset and adjust the IPD on lens sliders located on the bottom.
        /// </summary>
        public static string ConnectedHeadset_AutoIpd_ToolTip {
            get {
                return ResourceManager.GetString("ConnectedHeadset_AutoIpd_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connected headset.
        /// </summary>
        public static string ConnectedHeadset_ConnectedHeadset {
            get {
                return ResourceManager.GetString("ConnectedHeadset_ConnectedHeadset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VR Headset.
        /// </summary>
        public static string ConnectedHeadset_HeadsetName {
            get {
                return ResourceManager.GetString("ConnectedHeadset_HeadsetName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Classic.
        /// </summary>
        public static string ConnectedHeadset_HeadsetSubtitle_VR1Classic {
            get {
                return ResourceManager.GetString("ConnectedHeadset_HeadsetSubtitle_VR1Classic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Military.
        /// </summary>
        public static string ConnectedHeadset_HeadsetSubtitle_VR1Military {
            get {
                return ResourceManager.GetString("ConnectedHeadset_HeadsetSubtitle_VR1Military", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Specter.
        /// </summary>
        public static string ConnectedHeadset_HeadsetSubtitle_VR1Specter {
            get {
                return ResourceManager.GetString("ConnectedHeadset_HeadsetSubtitle_VR1Specter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Striker.
        /// </summary>
        public static string ConnectedHeadset_HeadsetSubtitle_VR1Striker {
            get {
                return ResourceManager.GetString("ConnectedHeadset_HeadsetSubtitle_VR1Striker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Titan.
        /// </summary>
        public static string ConnectedHeadset_HeadsetSubtitle_VR1Titan {
            get {
                return ResourceManager.GetString("ConnectedHeadset_HeadsetSubtitle_VR1Titan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Translucent.
        /// </summary>
        public static string ConnectedHeadset_HeadsetSubtitle_VR1Translucent {
            get {
                return ResourceManager.GetString("ConnectedHeadset_HeadsetSubtitle_VR1Translucent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultimate.
        /// </summary>
        public static string ConnectedHeadset_HeadsetSubtitle_VR1Ultimate {
            get {
                return ResourceManager.GetString("ConnectedHeadset_HeadsetSubtitle_VR1Ultimate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visionary.
        /// </summary>
        public static string ConnectedHeadset_HeadsetSubtitle_VR1Visionary {
            get {
                return ResourceManager.GetString("ConnectedHeadset_HeadsetSubtitle_VR1Visionary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a mm.
        /// </summary>
        public static string ConnectedHeadset_mm {
            get {
                return ResourceManager.GetString("ConnectedHeadset_mm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not found.
        /// </summary>
        public static string ConnectedHeadset_NotFound {
            get {
                return ResourceManager.GetString("ConnectedHeadset_NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please connect your VR headset to your PC using the USB-C and DisplayPort cables.
        /// </summary>
        public static string ConnectedHeadset_PleaseConnect {
            get {
                return ResourceManager.GetString("ConnectedHeadset_PleaseConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Drivers.
        /// </summary>
        public static string DriversSettings_Drivers {
            get {
                return ResourceManager.GetString("DriversSettings_Drivers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a OpenXR.
        /// </summary>
        public static string DriversSettings_EnableOpenXr {
            get {
                return ResourceManager.GetString("DriversSettings_EnableOpenXr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SteamVR.
        /// </summary>
        public static string DriversSettings_EnableSteamVr {
            get {
                return ResourceManager.GetString("DriversSettings_EnableSteamVr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Install.
        /// </summary>
        public static string DriversSettings_Install {
            get {
                return ResourceManager.GetString("DriversSettings_Install", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IPD overlay.
        /// </summary>
        public static string DriversSettings_IpdOverlay {
            get {
                return ResourceManager.GetString("DriversSettings_IpdOverlay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IPD rounding.
        /// </summary>
        public static string DriversSettings_IpdRounding {
            get {
                return ResourceManager.GetString("DriversSettings_IpdRounding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a OpenXR.
        /// </summary>
        public static string DriversSettings_OpenXr {
            get {
                return ResourceManager.GetString("DriversSettings_OpenXr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Repair.
        /// </summary>
        public static string DriversSettings_Repair {
            get {
                return ResourceManager.GetString("DriversSettings_Repair", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Show EULA.
        /// </summary>
        public static string DriversSettings_ShowEula {
            get {
                return ResourceManager.GetString("DriversSettings_ShowEula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SteamVR.
        /// </summary>
        public static string DriversSettings_SteamVr {
            get {
                return ResourceManager.GetString("DriversSettings_SteamVr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultraleap Hand Tracking.
        /// </summary>
        public static string DriversSettings_UltraleapRuntime {
            get {
                return ResourceManager.GetString("DriversSettings_UltraleapRuntime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Uninstall.
        /// </summary>
        public static string DriversSettings_Uninstall {
            get {
                return ResourceManager.GetString("DriversSettings_Uninstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VRG Service.
        /// </summary>
        public static string DriversSettings_VrgService {
            get {
                return ResourceManager.GetString("DriversSettings_VrgService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reset.
        /// </summary>
        public static string ExposureSettings_Reset {
            get {
                return ResourceManager.GetString("ExposureSettings_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Automatic IPD.
        /// </summary>
        public static string EyesSettings_AutoIpd {
            get {
                return ResourceManager.GetString("EyesSettings_AutoIpd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Calibrate.
        /// </summary>
        public static string EyesSettings_AutoIpdRun {
            get {
                return ResourceManager.GetString("EyesSettings_AutoIpdRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Calibrate eye tracking.
        /// </summary>
        public static string EyesSettings_CalibrateEyeTracking {
            get {
                return ResourceManager.GetString("EyesSettings_CalibrateEyeTracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mode.
        /// </summary>
        public static string EyesSettings_CalibrationMode {
            get {
                return ResourceManager.GetString("EyesSettings_CalibrationMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Clear Heatmap.
        /// </summary>
        public static string EyesSettings_ClearHeatmap {
            get {
                return ResourceManager.GetString("EyesSettings_ClearHeatmap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable.
        /// </summary>
        public static string EyesSettings_Enable {
            get {
                return ResourceManager.GetString("EyesSettings_Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Heatmap overlay.
        /// </summary>
        public static string EyesSettings_HeatmapOverlay {
            get {
                return ResourceManager.GetString("EyesSettings_HeatmapOverlay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Texture resolution.
        /// </summary>
        public static string EyesSettings_HeatmapTextureResolution {
            get {
                return ResourceManager.GetString("EyesSettings_HeatmapTextureResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Heatmap type.
        /// </summary>
        public static string EyesSettings_HeatmapType {
            get {
                return ResourceManager.GetString("EyesSettings_HeatmapType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Layer opacity.
        /// </summary>
        public static string EyesSettings_LayerOpacity {
            get {
                return ResourceManager.GetString("EyesSettings_LayerOpacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Firmware.
        /// </summary>
        public static string FirmwareSettings_Firmware {
            get {
                return ResourceManager.GetString("FirmwareSettings_Firmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Update Online.
        /// </summary>
        public static string FirmwareSettings_OnlineUpdate {
            get {
                return ResourceManager.GetString("FirmwareSettings_OnlineUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Restore.
        /// </summary>
        public static string FirmwareSettings_Restore {
            get {
                return ResourceManager.GetString("FirmwareSettings_Restore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Serial #.
        /// </summary>
        public static string FirmwareSettings_SerialNumber {
            get {
                return ResourceManager.GetString("FirmwareSettings_SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Update from a file.
        /// </summary>
        public static string FirmwareSettings_StandaloneUpdate {
            get {
                return ResourceManager.GetString("FirmwareSettings_StandaloneUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Version.
        /// </summary>
        public static string FirmwareSettings_Version {
            get {
                return ResourceManager.GetString("FirmwareSettings_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hands.
        /// </summary>
        public static string HandsSettings_Status {
            get {
                return ResourceManager.GetString("HandsSettings_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Installed.
        /// </summary>
        public static string InstallationProgress_Installed {
            get {
                return ResourceManager.GetString("InstallationProgress_Installed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Merging lighthouse and internal headset sensors.
        /// </summary>
        public static string LighthouseSettings_InternalSensorMerge {
            get {
                return ResourceManager.GetString("LighthouseSettings_InternalSensorMerge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Legacy input.
        /// </summary>
        public static string LighthouseSettings_LegacyInput {
            get {
                return ResourceManager.GetString("LighthouseSettings_LegacyInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Motion cancellation.
        /// </summary>
        public static string LighthouseSettings_MotionCancellation {
            get {
                return ResourceManager.GetString("LighthouseSettings_MotionCancellation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Refresh IDs.
        /// </summary>
        public static string LighthouseSettings_RefreshIds {
            get {
                return ResourceManager.GetString("LighthouseSettings_RefreshIds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tracker ID.
        /// </summary>
        public static string LighthouseSettings_TrackerId {
            get {
                return ResourceManager.GetString("LighthouseSettings_TrackerId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 3D Mesh.
        /// </summary>
        public static string MaskingSettings_3DMesh {
            get {
                return ResourceManager.GetString("MaskingSettings_3DMesh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 3D mesh file.
        /// </summary>
        public static string MaskingSettings_3DMeshFile {
            get {
                return ResourceManager.GetString("MaskingSettings_3DMeshFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Chroma key.
        /// </summary>
        public static string MaskingSettings_ChromaKey {
            get {
                return ResourceManager.GetString("MaskingSettings_ChromaKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Color.
        /// </summary>
        public static string MaskingSettings_Color {
            get {
                return ResourceManager.GetString("MaskingSettings_Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Denoise.
        /// </summary>
        public static string MaskingSettings_Denoise {
            get {
                return ResourceManager.GetString("MaskingSettings_Denoise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Distance.
        /// </summary>
        public static string MaskingSettings_Distance {
            get {
                return ResourceManager.GetString("MaskingSettings_Distance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable masking.
        /// </summary>
        public static string MaskingSettings_EnableMeshMasking {
            get {
                return ResourceManager.GetString("MaskingSettings_EnableMeshMasking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fill with selected color.
        /// </summary>
        public static string MaskingSettings_FillWithColor {
            get {
                return ResourceManager.GetString("MaskingSettings_FillWithColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Finetune.
        /// </summary>
        public static string MaskingSettings_Finetune {
            get {
                return ResourceManager.GetString("MaskingSettings_Finetune", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Headset has to be attached to a lighthouse.
        /// </summary>
        public static string MaskingSettings_HeadsetAttached {
            get {
                return ResourceManager.GetString("MaskingSettings_HeadsetAttached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Horizontal rotation.
        /// </summary>
        public static string MaskingSettings_HorizontalRotation {
            get {
                return ResourceManager.GetString("MaskingSettings_HorizontalRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hue tolerance.
        /// </summary>
        public static string MaskingSettings_HueTolerance {
            get {
                return ResourceManager.GetString("MaskingSettings_HueTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lighthouse tracker.
        /// </summary>
        public static string MaskingSettings_LighthouseTracker {
            get {
                return ResourceManager.GetString("MaskingSettings_LighthouseTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Masking.
        /// </summary>
        public static string MaskingSettings_Masking {
            get {
                return ResourceManager.GetString("MaskingSettings_Masking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reproject.
        /// </summary>
        public static string MaskingSettings_Reproject {
            get {
                return ResourceManager.GetString("MaskingSettings_Reproject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Saturation tolerance.
        /// </summary>
        public static string MaskingSettings_SaturationTolerance {
            get {
                return ResourceManager.GetString("MaskingSettings_SaturationTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scale.
        /// </summary>
        public static string MaskingSettings_Scale {
            get {
                return ResourceManager.GetString("MaskingSettings_Scale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Show 3D mesh.
        /// </summary>
        public static string MaskingSettings_ShowMesh {
            get {
                return ResourceManager.GetString("MaskingSettings_ShowMesh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stereoscopic video.
        /// </summary>
        public static string MaskingSettings_StereoscopicVideo {
            get {
                return ResourceManager.GetString("MaskingSettings_StereoscopicVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tracking.
        /// </summary>
        public static string MaskingSettings_Tracking {
            get {
                return ResourceManager.GetString("MaskingSettings_Tracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Type.
        /// </summary>
        public static string MaskingSettings_Type {
            get {
                return ResourceManager.GetString("MaskingSettings_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Uniform.
        /// </summary>
        public static string MaskingSettings_Uniform {
            get {
                return ResourceManager.GetString("MaskingSettings_Uniform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Update.
        /// </summary>
        public static string MaskingSettings_Update {
            get {
                return ResourceManager.GetString("MaskingSettings_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value tolerance.
        /// </summary>
        public static string MaskingSettings_ValueTolerance {
            get {
                return ResourceManager.GetString("MaskingSettings_ValueTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Vertical rotation.
        /// </summary>
        public static string MaskingSettings_VerticalRotation {
            get {
                return ResourceManager.GetString("MaskingSettings_VerticalRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wireframe.
        /// </summary>
        public static string MaskingSettings_Wireframe {
            get {
                return ResourceManager.GetString("MaskingSettings_Wireframe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Firmware.
        /// </summary>
        public static string MixedRealityFirmwareSettings_Firmware {
            get {
                return ResourceManager.GetString("MixedRealityFirmwareSettings_Firmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Look for updates.
        /// </summary>
        public static string MixedRealityFirmwareSettings_LookForUpdates {
            get {
                return ResourceManager.GetString("MixedRealityFirmwareSettings_LookForUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Restore.
        /// </summary>
        public static string MixedRealityFirmwareSettings_Restore {
            get {
                return ResourceManager.GetString("MixedRealityFirmwareSettings_Restore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Update.
        /// </summary>
        public static string MixedRealityFirmwareSettings_Update {
            get {
                return ResourceManager.GetString("MixedRealityFirmwareSettings_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Version.
        /// </summary>
        public static string MixedRealityFirmwareSettings_Version {
            get {
                return ResourceManager.GetString("MixedRealityFirmwareSettings_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mixed reality.
        /// </summary>
        public static string MixedRealityGeneralSettings_Connection {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connection test.
        /// </summary>
        public static string MixedRealityGeneralSettings_ConnectionTest {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_ConnectionTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable.
        /// </summary>
        public static string MixedRealityGeneralSettings_Enable {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Night vision.
        /// </summary>
        public static string MixedRealityGeneralSettings_NightVision {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_NightVision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Off.
        /// </summary>
        public static string MixedRealityGeneralSettings_Off {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On.
        /// </summary>
        public static string MixedRealityGeneralSettings_On {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Open on start.
        /// </summary>
        public static string MixedRealityGeneralSettings_OpenOnStart {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_OpenOnStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Night vision profile.
        /// </summary>
        public static string MixedRealityGeneralSettings_Profile {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Status.
        /// </summary>
        public static string MixedRealityGeneralSettings_Status {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test.
        /// </summary>
        public static string MixedRealityGeneralSettings_Test {
            get {
                return ResourceManager.GetString("MixedRealityGeneralSettings_Test", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Runtime.
        /// </summary>
        public static string MyHeadset_Runtime {
            get {
                return ResourceManager.GetString("MyHeadset_Runtime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VRG Service.
        /// </summary>
        public static string MyHeadset_VrgService {
            get {
                return ResourceManager.GetString("MyHeadset_VrgService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VR Tool.
        /// </summary>
        public static string MyHeadset_VRTool {
            get {
                return ResourceManager.GetString("MyHeadset_VRTool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Origin X.
        /// </summary>
        public static string OverviewSettings_OriginX {
            get {
                return ResourceManager.GetString("OverviewSettings_OriginX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Origin Y.
        /// </summary>
        public static string OverviewSettings_OriginY {
            get {
                return ResourceManager.GetString("OverviewSettings_OriginY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Origin Z.
        /// </summary>
        public static string OverviewSettings_OriginZ {
            get {
                return ResourceManager.GetString("OverviewSettings_OriginZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reset.
        /// </summary>
        public static string OverviewSettings_Reset {
            get {
                return ResourceManager.GetString("OverviewSettings_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Restore defaults.
        /// </summary>
        public static string OverviewSettings_RestoreDefaults {
            get {
                return ResourceManager.GetString("OverviewSettings_RestoreDefaults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hibernate.
        /// </summary>
        public static string PowerSettings_Hibernate {
            get {
                return ResourceManager.GetString("PowerSettings_Hibernate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Power.
        /// </summary>
        public static string PowerSettings_Power {
            get {
                return ResourceManager.GetString("PowerSettings_Power", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Screen off.
        /// </summary>
        public static string PowerSettings_ScreenOff {
            get {
                return ResourceManager.GetString("PowerSettings_ScreenOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sleep.
        /// </summary>
        public static string PowerSettings_Sleep {
            get {
                return ResourceManager.GetString("PowerSettings_Sleep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom.
        /// </summary>
        public static string RenderingProfileType_Custom {
            get {
                return ResourceManager.GetString("RenderingProfileType_Custom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Predefined.
        /// </summary>
        public static string RenderingProfileType_Predefined {
            get {
                return ResourceManager.GetString("RenderingProfileType_Predefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Rendering.
        /// </summary>
        public static string RenderingSettings_Rendering {
            get {
                return ResourceManager.GetString("RenderingSettings_Rendering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select a monitor and press &quot;Start&quot; to initialize the capture and visualize it in VR. Press &quot;Stop&quot; to end the capture.
        /// </summary>
        public static string ScreenSettings_ComboBoxDescription {
            get {
                return ResourceManager.GetString("ScreenSettings_ComboBoxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reset.
        /// </summary>
        public static string ScreenSettings_Reset {
            get {
                return ResourceManager.GetString("ScreenSettings_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Restore to default values.
        /// </summary>
        public static string ScreenSettings_RestoreToDefaultValues {
            get {
                return ResourceManager.GetString("ScreenSettings_RestoreToDefaultValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Search.
        /// </summary>
        public static string SearchControl_Placeholder {
            get {
                return ResourceManager.GetString("SearchControl_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Audio output source and volume.
        /// </summary>
        public static string SoundSettings_AudioOutputSourceAndVolume {
            get {
                return ResourceManager.GetString("SoundSettings_AudioOutputSourceAndVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Audio sources.
        /// </summary>
        public static string SoundSettings_AudioSources {
            get {
                return ResourceManager.GetString("SoundSettings_AudioSources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable audio.
        /// </summary>
        public static string SoundSettings_EnableAudio {
            get {
                return ResourceManager.GetString("SoundSettings_EnableAudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Microphone input source and volume.
        /// </summary>
        public static string SoundSettings_MicrophoneInputSourceAndVolume {
            get {
                return ResourceManager.GetString("SoundSettings_MicrophoneInputSourceAndVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Microphone sources.
        /// </summary>
        public static string SoundSettings_MicrophoneSources {
            get {
                return ResourceManager.GetString("SoundSettings_MicrophoneSources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Playing sound....
        /// </summary>
        public static string SoundSettings_PlayingSound {
            get {
                return ResourceManager.GetString("SoundSettings_PlayingSound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Press the button to play a music sample to test the audio playback.
        /// </summary>
        public static string SoundSettings_PressButtonToPlaySound {
            get {
                return ResourceManager.GetString("SoundSettings_PressButtonToPlaySound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Press the button to record your voice to test the audio recording.
        /// </summary>
        public static string SoundSettings_PressButtonToRecordSound {
            get {
                return ResourceManager.GetString("SoundSettings_PressButtonToRecordSound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Recording sound....
        /// </summary>
        public static string SoundSettings_RecordingSound {
            get {
                return ResourceManager.GetString("SoundSettings_RecordingSound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test audio output.
        /// </summary>
        public static string SoundSettings_TestAudioOutput {
            get {
                return ResourceManager.GetString("SoundSettings_TestAudioOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test microphone input.
        /// </summary>
        public static string SoundSettings_TestMicrophoneInput {
            get {
                return ResourceManager.GetString("SoundSettings_TestMicrophoneInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tool update {0} is available.
        /// </summary>
        public static string ToolUpdate_NewVersionAvailable {
            get {
                return ResourceManager.GetString("ToolUpdate_NewVersionAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sharpness.
        /// </summary>
        public static string UpscalingSettings_Sharpness {
            get {
                return ResourceManager.GetString("UpscalingSettings_Sharpness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Upscaling.
        /// </summary>
        public static string UpscalingSettings_Upscaling {
            get {
                return ResourceManager.GetString("UpscalingSettings_Upscaling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Alpha.
        /// </summary>
        public static string VirtualDesktopSettings_Alpha {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_Alpha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pixels per meter.
        /// </summary>
        public static string VirtualDesktopSettings_PixelsPerMeter {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_PixelsPerMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reset.
        /// </summary>
        public static string VirtualDesktopSettings_Reset {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reset to default values.
        /// </summary>
        public static string VirtualDesktopSettings_ResetDefaultValues {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_ResetDefaultValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reset position.
        /// </summary>
        public static string VirtualDesktopSettings_ResetPosition {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_ResetPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Restore defaults.
        /// </summary>
        public static string VirtualDesktopSettings_RestoreDefaults {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_RestoreDefaults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Rounding.
        /// </summary>
        public static string VirtualDesktopSettings_Rounding {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_Rounding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Show.
        /// </summary>
        public static string VirtualDesktopSettings_Show {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_Show", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Single desktop.
        /// </summary>
        public static string VirtualDesktopSettings_SingleDesktop {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_SingleDesktop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Virtual desktop.
        /// </summary>
        public static string VirtualDesktopSettings_VirtualDesktop {
            get {
                return ResourceManager.GetString("VirtualDesktopSettings_VirtualDesktop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a We failed to enable service {0}.
        /// </summary>
        public static string VrgServicePopup_CantEnableService {
            get {
                return ResourceManager.GetString("VrgServicePopup_CantEnableService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Checking service {0}....
        /// </summary>
        public static string VrgServicePopup_CheckingVrgService {
            get {
                return ResourceManager.GetString("VrgServicePopup_CheckingVrgService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Failed starting service {0}.
        /// </summary>
        public static string VrgServicePopup_FailRunService {
            get {
                return ResourceManager.GetString("VrgServicePopup_FailRunService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Could not install service {0}.
        /// </summary>
        public static string VrgServicePopup_InstallFailure {
            get {
                return ResourceManager.GetString("VrgServicePopup_InstallFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Failed to install service.
        /// </summary>
        public static string VrgServicePopup_UnknownError {
            get {
                return ResourceManager.GetString("VrgServicePopup_UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Updating service {0}....
        /// </summary>
        public static string VrgServicePopup_UpdatingVrgService {
            get {
                return ResourceManager.GetString("VrgServicePopup_UpdatingVrgService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Capture.
        /// </summary>
        public static string VrViewSettings_Capture {
            get {
                return ResourceManager.GetString("VrViewSettings_Capture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Capture video.
        /// </summary>
        public static string VrViewSettings_CaptureVideo {
            get {
                return ResourceManager.GetString("VrViewSettings_CaptureVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Disable.
        /// </summary>
        public static string VrViewSettings_Disable {
            get {
                return ResourceManager.GetString("VrViewSettings_Disable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable.
        /// </summary>
        public static string VrViewSettings_Enable {
            get {
                return ResourceManager.GetString("VrViewSettings_Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable VR view.
        /// </summary>
        public static string VrViewSettings_EnableVrView {
            get {
                return ResourceManager.GetString("VrViewSettings_EnableVrView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable warping.
        /// </summary>
        public static string VrViewSettings_EnableWarping {
            get {
                return ResourceManager.GetString("VrViewSettings_EnableWarping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mixed reality.
        /// </summary>
        public static string VrViewSettings_MixedReality {
            get {
                return ResourceManager.GetString("VrViewSettings_MixedReality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Path.
        /// </summary>
        public static string VrViewSettings_Path {
            get {
                return ResourceManager.GetString("VrViewSettings_Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Resolution.
        /// </summary>
        public static string VrViewSettings_Resolution {
            get {
                return ResourceManager.GetString("VrViewSettings_Resolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Snapshot.
        /// </summary>
        public static string VrViewSettings_Snapshot {
            get {
                return ResourceManager.GetString("VrViewSettings_Snapshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stop recording.
        /// </summary>
        public static string VrViewSettings_StopRecording {
            get {
                return ResourceManager.GetString("VrViewSettings_StopRecording", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Video.
        /// </summary>
        public static string VrViewSettings_Video {
            get {
                return ResourceManager.GetString("VrViewSettings_Video", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VR view.
        /// </summary>
        public static string VrViewSettings_VrView {
            get {
                return ResourceManager.GetString("VrViewSettings_VrView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Headset hot-found.
        /// </summary>
        public static string WelcomePage_HeadsetHotFound {
            get {
                return ResourceManager.GetString("WelcomePage_HeadsetHotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Your VR headset has been successfully connected.
        /// </summary>
        public static string WelcomePage_HeadsetSuccessfullyConnected {
            get {
                return ResourceManager.GetString("WelcomePage_HeadsetSuccessfullyConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Let&apos;s dive in... .
        /// </summary>
        public static string WelcomePage_LetsDiveIn {
            get {
                return ResourceManager.GetString("WelcomePage_LetsDiveIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please connect your VR headset.
        /// </summary>
        public static string WelcomePage_PleaseConnectHeadset {
            get {
                return ResourceManager.GetString("WelcomePage_PleaseConnectHeadset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please power on your VR headset.
        /// </summary>
        public static string WelcomePage_PowerOnHeadset {
            get {
                return ResourceManager.GetString("WelcomePage_PowerOnHeadset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Start Setup Wizard.
        /// </summary>
        public static string WelcomePage_StartSetupWizard {
            get {
                return ResourceManager.GetString("WelcomePage_StartSetupWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Start the wizard and follow the instructions to setup your VR headset in few steps.
        /// </summary>
        public static string WelcomePage_StartWizardFollowInstructions {
            get {
                return ResourceManager.GetString("WelcomePage_StartWizardFollowInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Start the wizard to configure it.
        /// </summary>
        public static string WelcomePage_StartWizardToConfigureIt {
            get {
                return ResourceManager.GetString("WelcomePage_StartWizardToConfigureIt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Read the instructions on how to connect your VR headset.
        /// </summary>
        public static string WelcomePage_Step1 {
            get {
                return ResourceManager.GetString("WelcomePage_Step1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Setup your headset well, switch it off then connect it.
        /// </summary>
        public static string WelcomePage_Step2 {
            get {
                return ResourceManager.GetString("WelcomePage_Step2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Easy setup of multiple applications at once.
        /// </summary>
        public static string WelcomePage_Step3 {
            get {
                return ResourceManager.GetString("WelcomePage_Step3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use the cable that is provided with your VR headset.
        /// </summary>
        public static string WelcomePage_UseProvidedCable {
            get {
                return ResourceManager.GetString("WelcomePage_UseProvidedCable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a That&apos;s it, your VR headset has been successfully connected and does not need additional software to be installed to be used.
        /// </summary>
        public static string WelcomePage_WelcomeLabel {
            get {
                return ResourceManager.GetString("WelcomePage_WelcomeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Audio check.
        /// </summary>
        public static string Wizarad_HardwareCheck_AudioCheck_PopupCaption {
            get {
                return ResourceManager.GetString("Wizarad_HardwareCheck_AudioCheck_PopupCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please confirm you can hear two sounds at the same time out of two separate audio devices.
        /// </summary>
        public static string Wizarad_HardwareCheck_AudioCheck_PopupText {
            get {
                return ResourceManager.GetString("Wizarad_HardwareCheck_AudioCheck_PopupText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Playing a test sound....
        /// </summary>
        public static string Wizarad_HardwareCheck_AudioCheck_PopupUpdating {
            get {
                return ResourceManager.GetString("Wizarad_HardwareCheck_AudioCheck_PopupUpdating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Close.
        /// </summary>
        public static string Wizard_CloseButton {
            get {
                return ResourceManager.GetString("Wizard_CloseButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Continue.
        /// </summary>
        public static string WizardCommon_Continue {
            get {
                return ResourceManager.GetString("WizardCommon_Continue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Good to go.
        /// </summary>
        public static string WizardCommon_Good {
            get {
                return ResourceManager.GetString("WizardCommon_Good", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Install software.
        /// </summary>
        public static string WizardCommon_InstallSoftware {
            get {
                return ResourceManager.GetString("WizardCommon_InstallSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Loading and installing software....
        /// </summary>
        public static string WizardCommon_LoadingAndInstallingSoftware {
            get {
                return ResourceManager.GetString("WizardCommon_LoadingAndInstallingSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Software installed....
        /// </summary>
        public static string WizardCommon_SoftwareInstalled {
            get {
                return ResourceManager.GetString("WizardCommon_SoftwareInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VR Headset connection.
        /// </summary>
        public static string WizardConnectionPage_Caption {
            get {
                return ResourceManager.GetString("WizardConnectionPage_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connected.
        /// </summary>
        public static string WizardConnectionPage_Connected {
            get {
                return ResourceManager.GetString("WizardConnectionPage_Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please connect your VR headset to your PC using the USB-C and DisplayPort cables.
        /// </summary>
        public static string WizardConnectionPage_Disconnected {
            get {
                return ResourceManager.GetString("WizardConnectionPage_Disconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DisplayPort cable
        ///.
        /// </summary>
        public static string WizardConnectionPage_DisplayPortCable {
            get {
                return ResourceManager.GetString("WizardConnectionPage_DisplayPortCable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mixed reality cable.
        /// </summary>
        public static string WizardConnectionPage_MixedRealityCable {
            get {
                return ResourceManager.GetString("WizardConnectionPage_MixedRealityCable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mixed reality.
        /// </summary>
        public static string WizardConnectionPage_Mr {
            get {
                return ResourceManager.GetString("WizardConnectionPage_Mr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a USB-C cable.
        /// </summary>
        public static string WizardConnectionPage_UsbCable {
            get {
                return ResourceManager.GetString("WizardConnectionPage_UsbCable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a USB-C cable.
        /// </summary>
        public static string WizardConnectionPage_Vr1UsbCCable {
            get {
                return ResourceManager.GetString("WizardConnectionPage_Vr1UsbCCable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hand tracking software.
        /// </summary>
        public static string WizardHandTrackingPage_Caption {
            get {
                return ResourceManager.GetString("WizardHandTrackingPage_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait a few seconds to allow the VR headset to download additional software necessary for the hand tracking. Once the software is installed your VR headset will reboot.
        /// </summary>
        public static string WizardHandTrackingPage_Description {
            get {
                return ResourceManager.GetString("WizardHandTrackingPage_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hand tracking software.
        /// </summary>
        public static string WizardHandTrackingPage_UltraleapDrivers {
            get {
                return ResourceManager.GetString("WizardHandTrackingPage_UltraleapDrivers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Available disk space.
        /// </summary>
        public static string WizardHardwareCheck_AvailableDiskSpace {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_AvailableDiskSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Below recommended.
        /// </summary>
        public static string WizardHardwareCheck_BelowRecommended {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_BelowRecommended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hardware check.
        /// </summary>
        public static string WizardHardwareCheck_Caption {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Downgrade recommended.
        /// </summary>
        public static string WizardHardwareCheck_DowngradeRecommended {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_DowngradeRecommended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Min. recommended.
        /// </summary>
        public static string WizardHardwareCheck_MinimumRecommended {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_MinimumRecommended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not recognized.
        /// </summary>
        public static string WizardHardwareCheck_NotRecognized {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_NotRecognized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not recommended.
        /// </summary>
        public static string WizardHardwareCheck_NotRecommended {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_NotRecommended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not supported.
        /// </summary>
        public static string WizardHardwareCheck_NotSupported {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_NotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not verified.
        /// </summary>
        public static string WizardHardwareCheck_NotVerified {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_NotVerified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Available RAM.
        /// </summary>
        public static string WizardHardwareCheck_RamAvailable {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_RamAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RAM memory.
        /// </summary>
        public static string WizardHardwareCheck_RamMemory {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_RamMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Upgrade recommended.
        /// </summary>
        public static string WizardHardwareCheck_UpgradeRecommended {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_UpgradeRecommended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a USB.
        /// </summary>
        public static string WizardHardwareCheck_Usb {
            get {
                return ResourceManager.GetString("WizardHardwareCheck_Usb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a OpenXR software.
        /// </summary>
        public static string WizardOpenXRDriver_OpenXrDrivers {
            get {
                return ResourceManager.GetString("WizardOpenXRDriver_OpenXrDrivers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a OpenXR runtime.
        /// </summary>
        public static string WizardOpenXrPage_Caption {
            get {
                return ResourceManager.GetString("WizardOpenXrPage_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait a few seconds to allow the OpenXR runtime to download additional software necessary to run the VR headset.
        /// </summary>
        public static string WizardOpenXrPage_Description {
            get {
                return ResourceManager.GetString("WizardOpenXrPage_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a  That&apos;s it, your VR headset is ready to use.
        /// </summary>
        public static string WizardReadToGoPage_Paragraph1 {
            get {
                return ResourceManager.GetString("WizardReadToGoPage_Paragraph1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Some apps need admin rights to read the VR headset information.
        /// </summary>
        public static string WizardReadToGoPage_Paragraph2_Hyperlink1 {
            get {
                return ResourceManager.GetString("WizardReadToGoPage_Paragraph2_Hyperlink1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Click the button
        ///.
        /// </summary>
        public static string WizardReadToGoPage_Paragraph2_Hyperlink2 {
            get {
                return ResourceManager.GetString("WizardReadToGoPage_Paragraph2_Hyperlink2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a  if the application fails to find your VR headset.
        /// </summary>
        public static string WizardReadToGoPage_Paragraph2_Part1 {
            get {
                return ResourceManager.GetString("WizardReadToGoPage_Paragraph2_Part1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a  This will start the VR Tool as admin initializing it to correctly read the information from the VR headset.
        /// </summary>
        public static string WizardReadToGoPage_Paragraph2_Part2 {
            get {
                return ResourceManager.GetString("WizardReadToGoPage_Paragraph2_Part2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enjoy! The wizard can be run anytime from the VR Tool in the settings of absence of the drivers.
        /// </summary>
        public static string WizardReadToGoPage_Paragraph3_Hyperlink1 {
            get {
                return ResourceManager.GetString("WizardReadToGoPage_Paragraph3_Hyperlink1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The components for night vision and upscaling will be automatically downloaded the first time you start the use of these features.
        /// </summary>
        public static string WizardReadToGoPage_Paragraph3_Part1 {
            get {
                return ResourceManager.GetString("WizardReadToGoPage_Paragraph3_Part1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Your VR headset is ready to go!.
        /// </summary>
        public static string WizardReadToGoPage_Paragraph3_Part2 {
            get {
                return ResourceManager.GetString("WizardReadToGoPage_Paragraph3_Part2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hardware setup completed.
        /// </summary>
        public static string WizardReadyToGo_Caption {
            get {
                return ResourceManager.GetString("WizardReadyToGo_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Finish.
        /// </summary>
        public static string WizardReadyToGo_Finish {
            get {
                return ResourceManager.GetString("WizardReadyToGo_Finish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Congratulations! You have successfully set up your VR headset and it&apos;s now ready for use, take a look at the advanced features that allow you to adjust various parameters of your VR headset.
        /// </summary>
        public static string WizardReadyToGo_Title {
            get {
                return ResourceManager.GetString("WizardReadyToGo_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SteamVR software.
        /// </summary>
        public static string WizardSteamVrDriver_SteamVrDrivers {
            get {
                return ResourceManager.GetString("WizardSteamVrDriver_SteamVrDrivers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SteamVR runtime.
        /// </summary>
        public static string WizardSteamVrPage_Caption {
            get {
                return ResourceManager.GetString("WizardSteamVrPage_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait a few seconds to allow the SteamVR runtime to download additional software necessary to run the VR headset.
        /// </summary>
        public static string WizardSteamVrPage_Description {
            get {
                return ResourceManager.GetString("WizardSteamVrPage_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Summary.
        /// </summary>
        public static string WizardSummary_Caption {
            get {
                return ResourceManager.GetString("WizardSummary_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connected.
        /// </summary>
        public static string WizardSummary_Connected {
            get {
                return ResourceManager.GetString("WizardSummary_Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Installed.
        /// </summary>
        public static string WizardSummary_Installed {
            get {
                return ResourceManager.GetString("WizardSummary_Installed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not installed.
        /// </summary>
        public static string WizardSummary_NotYetInstalled {
            get {
                return ResourceManager.GetString("WizardSummary_NotYetInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a OpenXR software.
        /// </summary>
        public static string WizardSummary_OpenXRSoftware {
            get {
                return ResourceManager.GetString("WizardSummary_OpenXRSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Previously installed.
        /// </summary>
        public static string WizardSummary_PreviouslyInstalled {
            get {
                return ResourceManager.GetString("WizardSummary_PreviouslyInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Software &amp; drivers.
        /// </summary>
        public static string WizardSummary_SoftwareDrivers {
            get {
                return ResourceManager.GetString("WizardSummary_SoftwareDrivers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dorranix VR1.
        /// </summary>
        public static string WizardSummary_DorranixVR1 {
            get {
                return ResourceManager.GetString("WizardSummary_DorranixVR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SteamVR software.
        /// </summary>
        public static string WizardSummary_SteamVRSoftware {
            get {
                return ResourceManager.GetString("WizardSummary_SteamVRSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultraleap software.
        /// </summary>
        public static string WizardSummary_UltraleapSoftware {
            get {
                return ResourceManager.GetString("WizardSummary_UltraleapSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VR Headset.
        /// </summary>
        public static string WizardSummary_VR1Headset {
            get {
                return ResourceManager.GetString("WizardSummary_VR1Headset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Welcome.
        /// </summary>
        public static string WizardWelcomePage_Caption {
            get {
                return ResourceManager.GetString("WizardWelcomePage_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The wizard will help you install the software necessary for the VR headset to be used on your PC. You will also need to select your preferred runtimes.
        /// </summary>
        public static string WizardWelcomePage_Content {
            get {
                return ResourceManager.GetString("WizardWelcomePage_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Continue.
        /// </summary>
        public static string WizardWelcomePage_Continue {
            get {
                return ResourceManager.GetString("WizardWelcomePage_Continue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Skip.
        /// </summary>
        public static string WizardWelcomePage_Skip {
            get {
                return ResourceManager.GetString("WizardWelcomePage_Skip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Welcome to the VR Headset Setup Wizard.
        /// </summary>
        public static string WizardWelcomePage_Welcome {
            get {
                return ResourceManager.GetString("WizardWelcomePage_Welcome", resourceCulture);
            }
        }
    }
}
