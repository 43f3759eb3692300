/*
 * Builds the Dorranix navigation tree by registering views into named regions through helpers
 * inherited from the base builder. RegisterViews is the entry point: it registers the main menu
 * tabs together with their nested settings pages, then fills fixed content regions. At each level
 * a container view is registered into a region and its children are then registered into a
 * separate child region, giving headset, software, tracking and mixed-reality sections under
 * Settings. ApplicationSettings.IsFullMode is checked in two places: once to add the full-tool tab
 * and its views, and once to add a firmware fetch section.
 */
using VR.Tool.WpfApp.Services;
using VR.Tool.WpfApp.UserControls;
using VR.Tool.WpfApp.UserControls.AdvancedSettings;
using VR.Tool.WpfApp.UserControls.ConnectedHeadset;
using VR.Tool.WpfApp.UserControls.DriversSettings;
using VR.Tool.WpfApp.UserControls.EyesSettings;
using VR.Tool.WpfApp.UserControls.FirmwareSettings;
using VR.Tool.WpfApp.UserControls.HandsSettings;
using VR.Tool.WpfApp.UserControls.MixedRealityFirmwareSettings;
using VR.Tool.WpfApp.UserControls.OverviewSettings;
using VR.Tool.WpfApp.UserControls.PowerSettings;
using VR.Tool.WpfApp.UserControls.RenderingSettings;
using VR.Tool.WpfApp.UserControls.ScreenSettings;
using VR.Tool.WpfApp.UserControls.SoundSettings;
using VR.Tool.WpfApp.UserControls.VirtualDesktopSettings;
using VR.Tool.WpfApp.UserControls.VrViewSettings;
using VR.Tool.WpfApp.Views.Menu;
using VR.Tool.WpfApp.Views.Menu.FullTool;
using VR.Tool.WpfApp.Views.Menu.Dorranix;
using VR.Tool.WpfApp.Views.Settings;

namespace VR.Tool.WpfApp.Startups
{
    /// <summary>
    /// Registers the menu tabs, settings pages and region content for the Dorranix views; full mode
    /// adds the full-tool tab and extra sections.
    /// </summary>
    public class DorranixViewBuilder : VrToolViewBuilderBase
    {
        /// <summary>
        /// The settings go to the base class and are read back through ApplicationSettings for the
        /// full-mode checks.
        /// </summary>
        public DorranixViewBuilder(VR.Tool.Core.Settings.ApplicationSettings applicationSettings) : base(applicationSettings)
        {
        }

        /// <summary>
        /// Nothing is registered until this is called; it runs menu registration first, then the
        /// fixed region content.
        /// </summary>
        public void RegisterViews()
        {
            // Only the Home tab uses this argument; Settings and FullTool name MainMenuTabRegion
            // directly, so passing a different region would split the tabs across regions.
            RegisterMainMenu(RegionNames.MainMenuTabRegion);
            RegisterViewsToRegion();
        }

        private void RegisterViewsToRegion()
        {
            // These controls are tied to regions directly rather than to a menu entry, so they
            // take no string key or navigation key.
            RegionManager.RegisterViewWithRegion<ConnectedHeadsetDorranixUserControl>(RegionNames.ConnectedHeadsetRegion);
            RegionManager.RegisterViewWithRegion<ConnectedHeadsetNotConnectedDorranix>(RegionNames.ConnectedHeadsetNotConnectedSection);
            RegionManager.RegisterViewWithRegion<SocialNetworkIconsUserControl>(RegionNames.SocialNetworkIconsRegion);

            RegionManager.RegisterViewWithRegion<MyHeadsetDorranixUserControl>(RegionNames.MyHeadsetRegion);

            // The firmware fetch section exists only in full mode.
            if (ApplicationSettings.IsFullMode)
            {
                RegionManager.RegisterViewWithRegion<FirmwareSettingsFetchUserControlDorranix>(RegionNames.SettingsFirmwareFetchRegion);
            }
        }

        private void RegisterMainMenu(string regionName)
        {
            // Main tabs take a string key plus a navigation key.
            RegisterViewToMenu<HomeDorranixView>(regionName, "MainWindow_Home", NavigationKeys.Home);

            RegisterViewToMenu<SettingsView>(RegionNames.MainMenuTabRegion, "MainWindow_Settings", NavigationKeys.Settings);
            // Settings children are registered right after the Settings tab, into SettingsRegion.
            RegisterSettingViews(RegionNames.SettingsRegion);

            if (ApplicationSettings.IsFullMode)
            {
                // The FullTool tab and every view under FullToolRegion are registered only in full
                // mode.
                RegisterViewToMenu<FullToolView>(RegionNames.MainMenuTabRegion, "MainWindow_FullTool", NavigationKeys.FullTool);
                RegisterFullToolViews(RegionNames.FullToolRegion);
            }
        }

        private void RegisterSettingViews(string regionName)
        {
            // The four section views take no navigation key, unlike the tabs above and the leaf
            // pages below; each one is followed by the registration of its own child region.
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
            // Every leaf settings page goes through the searchable variant with its own string key
            // and navigation key; the headset section has nine of them.
            RegisterSearchableViewToMenu<RenderingSettingsDorranixUserControl>(regionName, "SettingsContent_Rendering", NavigationKeys.RenderingSettings);
            RegisterSearchableViewToMenu<ScreenSettingsDorranixUserControl>(regionName, "SettingsContent_Screen", NavigationKeys.ScreenSettings);
            RegisterSearchableViewToMenu<HandsSettingsDorranixUserControl>(regionName, "SettingsContent_Hands", NavigationKeys.HandsSettings);
            RegisterSearchableViewToMenu<EyesSettingsDorranixUserControl>(regionName, "SettingsContent_Eyes", NavigationKeys.EyesSettings);
            RegisterSearchableViewToMenu<PowerSettingsDorranixUserControl>(regionName, "SettingsContent_Power", NavigationKeys.PowerSettings);
            RegisterSearchableViewToMenu<DorranixSoundSettingsUserControl>(regionName, "SettingsContent_Sound", NavigationKeys.SoundSettings);
            RegisterSearchableViewToMenu<FirmwareSettingsUserControlDorranix>(regionName, "SettingsContent_Firmware", NavigationKeys.FirmwareSettings);
            RegisterSearchableViewToMenu<ButtonSettingsDorranixUserControl>(regionName, "SettingsContent_Buttons", NavigationKeys.ButtonSettings);
            RegisterSearchableViewToMenu<AdvancedSettingsDorranixUserControl>(regionName, "SettingsContent_Advanced", NavigationKeys.AdvancedSettings);
        }

        private void RegisterSoftwareViews(string regionName)
        {
            // The software section has three pages.
            RegisterSearchableViewToMenu<DriversSettingsDorranixUserControl>(regionName, "SettingsContent_Drivers", NavigationKeys.DriversSettings);
            RegisterSearchableViewToMenu<VrViewSettingsUserControlDorranix>(regionName, "SettingsContent_VrView", NavigationKeys.VrViewSettings);
            RegisterSearchableViewToMenu<VirtualDesktopSettingsUserControlDorranix>(regionName, "SettingsContent_VirtualDesktop", NavigationKeys.VirtualDesktopSettings);
        }

        private void RegisterTrackingViews(string regionName)
        {
            // The tracking section has a single page.
            RegisterSearchableViewToMenu<OverviewSettingsDorranixUserControl>(regionName, "SettingsContent_Overview", NavigationKeys.OverviewSettings);
        }

        private void RegisterMixedRealityViews(string regionName)
        {
            // The first mixed-reality page uses the SettingsContent_General string key with the
            // MixedRealitySettings navigation key.
            RegisterSearchableViewToMenu<MixedRealityGeneralSettingsDorranixUserControl>(regionName, "SettingsContent_General", NavigationKeys.MixedRealitySettings);
            RegisterSearchableViewToMenu<ExposureSettingsDorranixUserControl>(regionName, "SettingsContent_Exposure", NavigationKeys.ExposureSettings);
            RegisterSearchableViewToMenu<MaskingSettingsDorranixUserControl>(regionName, "SettingsContent_Masking", NavigationKeys.MaskingSettings);
            RegisterSearchableViewToMenu<MixedRealityFirmwareSettingsUserControlDorranix>(regionName, "SettingsContent_MixedRealityFirmware", NavigationKeys.MixedRealityFirmwareSettings);
        }
    }
}
