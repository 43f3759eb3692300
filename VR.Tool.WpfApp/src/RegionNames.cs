/*
 * Holds the region name strings, where each property returns its own name as text. A value matches
 * a RegionName set on a control, or a key passed to RegionManager.RegisterViewWithRegion, only if
 * it is spelled identically, because RegionManager compares keys case-sensitively.
 */
namespace VR.Tool.WpfApp;

public static class RegionNames
{
    public static string FullToolRegion => "FullToolRegion";
    public static string ConnectedHeadsetRegion => "ConnectedHeadsetRegion";
    public static string MainMenuTabRegion => "MainMenuTabRegion";
    public static string SettingsRegion => "SettingsRegion";
    public static string HeadsetSettingsRegion => "HeadsetSettingsRegion";
    public static string SoftwareSettingsRegion => "SoftwareSettingsRegion";
    public static string TrackingSettingsRegion => "TrackingSettingsRegion";
    public static string MixedRealitySettingsRegion => "MixedRealitySettingsRegion";
    public static string SocialNetworkIconsRegion => "SocialNetworkIconsRegion";
    /// <summary>
    /// Several names, such as this one, do not end in "Region", so the text must be copied exactly
    /// rather than built from a pattern.
    /// </summary>
    public static string RenderingSettingsResolution => "RenderingSettingsResolution";
    public static string RenderingSettingsFoveatedRendering => "RenderingSettingsFoveatedRendering";
    public static string RenderingSettingsUpscaling => "RenderingSettingsUpscaling";
    public static string MyHeadsetRegion => "MyHeadsetRegion";
    public static string ConnectedHeadsetNotConnectedSection => "ConnectedHeadsetNotConnectedSection";
    public static string SettingsFirmwareFetchRegion => "SettingsFirmwareFetchRegion";
    public static string Ov580Region => "Ov580Region";
}
