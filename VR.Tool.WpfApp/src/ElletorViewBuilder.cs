/*
 * Registers the Elletor tool's views with RegionManager: the main menu tabs, the settings
 * categories with their searchable sub-pages, and standalone views for the headset regions.
 * RegisterViews is the entry point and fills the main menu first. Each category tab is registered
 * just before its own sub-pages are placed into that category's region.
 * ApplicationSettings.IsFullMode is read while these methods run, and it gates the full-tool tab,
 * its seven pages and two extra region views. Menu entries go through the base class helpers,
 * which wrap each view in a MenuTabItem, while region views are registered directly.
 */
using System.Windows;
using VR.Tool.Core.Settings;
using VR.Tool.WpfApp.Controls;
using VR.Tool.WpfApp.UserControls;
using VR.Tool.WpfApp.UserControls.ScreenSettings;
using VR.Tool.WpfApp.UserControls.SoundSettings;
using VR.Tool.WpfApp.UserControls.VrViewSettings;
using VR.Tool.WpfApp.Views;
using VR.Tool.WpfApp.Views.Menu;
using VR.Tool.WpfApp.Views.Menu.FullTool;
using VR.Tool.WpfApp.Views.Menu.Elletor;
using VR.Tool.WpfApp.Views.Settings;
using SelvelixWpfUtils = Selvelix.WPF.Utils;
using VR.Tool.WpfApp.UserControls.MixedRealityFirmwareSettings;
using VR.Tool.WpfApp.UserControls.AdvancedSettings;
using VR.Tool.WpfApp.UserControls.DriversSettings;
using VR.Tool.WpfApp.UserControls.EyesSettings;
using VR.Tool.WpfApp.UserControls.FirmwareSettings;
using VR.Tool.WpfApp.UserControls.FullTool.Qa;
using VR.Tool.WpfApp.UserControls.HandsSettings;
using VR.Tool.WpfApp.UserControls.OverviewSettings;
using VR.Tool.WpfApp.UserControls.PowerSettings;
using VR.Tool.WpfApp.UserControls.RenderingSettings;
using VR.Tool.WpfApp.UserControls.ConnectedHeadset;
using VR.Tool.WpfApp.UserControls.VirtualDesktopSettings;

namespace VR.Tool.WpfApp;

/// <summary>
/// Builds the Elletor menus and regions. Full-tool pages and extra regions are added only when
/// ApplicationSettings.IsFullMode is set.
/// </summary>
public class ElletorViewBuilder : VrToolViewBuilderBase
{
	/// <summary>
	/// Only forwards the settings to the base class, which exposes them as ApplicationSettings for
	/// the IsFullMode checks below.
	/// </summary>
	public ElletorViewBuilder(ApplicationSettings applicationSettings) : base(applicationSettings)
	{
	}

	/// <summary>
	/// Builds the whole layout in one pass: menu tabs and their nested pages first, then the views
	/// bound to fixed regions.
	/// </summary>
	public void RegisterViews()
	{
		RegisterMainMenu(RegionNames.MainMenuTabRegion);
		RegisterViewsToRegion();
	}

	private void RegisterViewsToRegion()
	{
		// These three headset views go into their regions in every mode, unlike the two below.
		RegionManager.RegisterViewWithRegion<ConnectedHeadsetElletorUserControl>(RegionNames.ConnectedHeadsetRegion);
		RegionManager.RegisterViewWithRegion<ConnectedHeadsetNotConnectedElletor>(RegionNames.ConnectedHeadsetNotConnectedSection);
		RegionManager.RegisterViewWithRegion<MyHeadsetElletorUserControl>(RegionNames.MyHeadsetRegion);

		// The firmware fetch and Ov580 QA views exist only in full mode; when IsFullMode is false,
		// this builder gives their regions no view.
		if (ApplicationSettings.IsFullMode)
		{
			RegionManager.RegisterViewWithRegion<FirmwareSettingsFetchUserControlElletor>(RegionNames.SettingsFirmwareFetchRegion);
			RegionManager.RegisterViewWithRegion<QaOv580UserControl>(RegionNames.Ov580Region);
		}
	}

	/// <summary>
	/// regionName receives the main menu tab region. Home and Settings pass navigation keys, but
	/// Documentation passes none, which leaves its key null.
	/// </summary>
	private void RegisterMainMenu(string regionName)
	{
		RegisterViewToMenu<HomeElletorView>(regionName, "MainWindow_Home", NavigationKeys.Home);
		RegisterViewToMenu<SettingsView>(regionName, "MainWindow_Settings", NavigationKeys.Settings);
		// Settings sub-pages are registered right after the Settings tab, into the separate
		// SettingsRegion rather than the main menu.
		RegisterSettingViews(RegionNames.SettingsRegion);

		RegisterViewToMenu<DocumentationView>(regionName, "MainWindow_Documentation");

		if (ApplicationSettings.IsFullMode)
		{
			// Uses RegionNames.MainMenuTabRegion directly instead of regionName; when called from
			// RegisterViews, both name the same region.
			RegisterViewToMenu<FullToolView>(RegionNames.MainMenuTabRegion, "MainWindow_FullTool", NavigationKeys.FullTool);
			// The full-tool pages go into FullToolRegion, and this call binds to this class's own
			// RegisterFullToolViews.
			RegisterFullToolViews(RegionNames.FullToolRegion);
		}
	}

	/// <summary>
	/// Each category tab goes into regionName, and its pages then go into the category's own
	/// region; all four categories follow this pair pattern.
	/// </summary>
	private void RegisterSettingViews(string regionName)
	{
		RegisterViewToMenu<HeadsetView>(regionName, "SettingsView_Headset");
		RegisterHeadsetViews(RegionNames.HeadsetSettingsRegion);

		RegisterViewToMenu<SoftwareView>(regionName, "SettingsView_Software");
		RegisterSoftwareViews(RegionNames.SoftwareSettingsRegion);

		RegisterViewToMenu<TrackingView>(regionName, "SettingsView_Tracking");
		RegisterTrackingViews(RegionNames.TrackingSettingsRegion);

		RegisterViewToMenu<MixedRealityView>(regionName, "SettingsView_MixedReality");

		RegisterMixedRealityViews(RegionNames.MixedRealitySettingsRegion);
	}

	private void RegisterHeadsetViews(string regionName)
	{
		// Searchable pages must supply a navigation key; the header key and navigation key are
		// passed through unchanged to the MenuTabItem.
		RegisterSearchableViewToMenu<RenderingSettingsElletorUserControl>(regionName, "SettingsContent_Rendering", NavigationKeys.RenderingSettings);
		RegisterSearchableViewToMenu<ScreenSettingsElletorUserControl>(regionName, "SettingsContent_Screen", NavigationKeys.ScreenSettings);
		RegisterSearchableViewToMenu<HandsSettingsElletorUserControl>(regionName, "SettingsContent_Hands", NavigationKeys.HandsSettings);
		RegisterSearchableViewToMenu<EyesSettingsElletorUserControl>(regionName, "SettingsContent_Eyes", NavigationKeys.EyesSettings);
		RegisterSearchableViewToMenu<PowerSettingsElletorUserControl>(regionName, "SettingsContent_Power", NavigationKeys.PowerSettings);
		RegisterSearchableViewToMenu<ElletorSoundSettingsUserControl>(regionName, "SettingsContent_Sound", NavigationKeys.SoundSettings);
		RegisterSearchableViewToMenu<FirmwareSettingsUserControlElletor>(regionName, "SettingsContent_Firmware", NavigationKeys.FirmwareSettings);
		RegisterSearchableViewToMenu<AdvancedSettingsElletorUserControl>(regionName, "SettingsContent_Advanced", NavigationKeys.AdvancedSettings);
	}

	private void RegisterSoftwareViews(string regionName)
	{
		RegisterSearchableViewToMenu<DriversSettingsElletorUserControl>(regionName, "SettingsContent_Drivers", NavigationKeys.DriversSettings);
		RegisterSearchableViewToMenu<VrViewSettingsUserControlElletor>(regionName, "SettingsContent_VrView", NavigationKeys.VrViewSettings);
		RegisterSearchableViewToMenu<VirtualDesktopSettingsUserControlElletor>(regionName, "SettingsContent_VirtualDesktop", NavigationKeys.VirtualDesktopSettings);
	}

	private void RegisterTrackingViews(string regionName)
	{
		// Seven tracking pages, all searchable, each with its own header and navigation key.
		RegisterSearchableViewToMenu<OverviewSettingsElletorUserControl>(regionName, "SettingsContent_Overview", NavigationKeys.OverviewSettings);
		RegisterSearchableViewToMenu<LighthouseSettingsUserControl>(regionName, "SettingsContent_Lighthouse", NavigationKeys.LighthouseSettings);
		RegisterSearchableViewToMenu<ArtSettingsUserControl>(regionName, "SettingsContent_Art", NavigationKeys.ArtSettings);
		RegisterSearchableViewToMenu<PolhemusSettingsUserControl>(regionName, "SettingsContent_Polhemus", NavigationKeys.PolhemusSettings);
		RegisterSearchableViewToMenu<ImuSettingsUserControl>(regionName, "SettingsContent_Imu", NavigationKeys.ImuSettings);
		RegisterSearchableViewToMenu<OptitrackSettingsUserControl>(regionName, "SettingsContent_Optitrack", NavigationKeys.OptitrackSettings);
		RegisterSearchableViewToMenu<ViconSettingsUserControl>(regionName, "SettingsContent_Vicon", NavigationKeys.ViconSettings);
	}

	private void RegisterMixedRealityViews(string regionName)
	{
		// The general Mixed Reality page uses the MixedRealitySettings navigation key, not a key
		// named after General.
		RegisterSearchableViewToMenu<MixedRealityGeneralSettingsElletorUserControl>(regionName, "SettingsContent_General", NavigationKeys.MixedRealitySettings);
		RegisterSearchableViewToMenu<ExposureSettingsElletorUserControl>(regionName, "SettingsContent_Exposure", NavigationKeys.ExposureSettings);
		RegisterSearchableViewToMenu<MaskingSettingsElletorUserControl>(regionName, "SettingsContent_Masking", NavigationKeys.MaskingSettings);
		RegisterSearchableViewToMenu<MixedRealityFirmwareSettingsUserControlElletor>(regionName, "SettingsContent_MixedRealityFirmware", NavigationKeys.MixedRealityFirmwareSettings);
	}

	/// <summary>
	/// The new modifier hides the base method of the same name, so calls made from this class reach
	/// this version; it registers the same seven full-tool pages, none with a navigation key.
	/// </summary>
	private new void RegisterFullToolViews(string regionName)
	{
		RegisterViewToMenu<AdminView>(regionName, "FullTool_Admin_Header");
		RegisterViewToMenu<DebugView>(regionName, "FullTool_Debug_Header");
		RegisterViewToMenu<PeripheralView>(regionName, "FullTool_Peripheral_Header");
		RegisterViewToMenu<StatsView>(regionName, "FullTool_Stats_Header");
		RegisterViewToMenu<TemperatureView>(regionName, "FullTool_Temperature_Header");
		RegisterViewToMenu<TestingView>(regionName, "FullTool_Testing_Header");
		RegisterViewToMenu<QaView>(regionName, "FullTool_Qa_Header");
	}
}
