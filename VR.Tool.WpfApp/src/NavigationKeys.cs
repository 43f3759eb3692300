/*
 * Navigation compares these keys as strings, as MainWindow does with Wizard to decide when to
 * close the wizard overlay. Each value comes from nameof, so renaming a constant also changes the
 * text it holds. Any place that writes a key as literal text must then change with it.
 */
namespace VR.Tool.WpfApp;

/// <summary>
/// Keys under which the menu tabs register for navigation; each key is its own name.
/// </summary>
public static class NavigationKeys
{
    /// <summary>
    /// These are consts, so every assembly that uses them compiles their values in and must be
    /// rebuilt when one changes.
    /// </summary>
    public const string AdvancedSettings = nameof(AdvancedSettings);
    public const string ArtSettings = nameof(ArtSettings);
    public const string ButtonSettings = nameof(ButtonSettings);
    public const string DriversSettings = nameof(DriversSettings);
    public const string ExposureSettings = nameof(ExposureSettings);
    public const string EyesSettings = nameof(EyesSettings);
    public const string FirmwareSettings = nameof(FirmwareSettings);
    public const string FullTool = nameof(FullTool);
    public const string HandsSettings = nameof(HandsSettings);
    public const string Home = nameof(Home);
    public const string ImuSettings = nameof(ImuSettings);
    public const string LighthouseSettings = nameof(LighthouseSettings);
    public const string MaskingSettings = nameof(MaskingSettings);
    public const string MixedRealityFirmwareSettings = nameof(MixedRealityFirmwareSettings);
    public const string MixedRealitySettings = nameof(MixedRealitySettings);
    public const string OptitrackSettings = nameof(OptitrackSettings);
    public const string OverviewSettings = nameof(OverviewSettings);
    public const string PolhemusSettings = nameof(PolhemusSettings);
    public const string PowerSettings = nameof(PowerSettings);
    public const string RenderingSettings = nameof(RenderingSettings);
    public const string ScreenSettings = nameof(ScreenSettings);
    public const string Settings = nameof(Settings);
    public const string SoundSettings = nameof(SoundSettings);
    public const string ViconSettings = nameof(ViconSettings);
    public const string VirtualDesktopSettings = nameof(VirtualDesktopSettings);
    public const string VrViewSettings = nameof(VrViewSettings);
    /// <summary>
    /// MainWindow closes the wizard overlay on every navigation request whose key is not this one.
    /// </summary>
    public const string Wizard = nameof(Wizard);
}
