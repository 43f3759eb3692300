/*
 * Builds the dependency-injection container and view registrations for a tool that serves two
 * headset families, Elletor and Dorranix. ConfigureServices registers logging, options, the main
 * window and the view models and user controls, then the core services. It also registers several
 * singletons whose implementation is picked inside a factory lambda from the headset type returned
 * by GetHeadsetType, so that choice happens on first resolve, not at registration.
 * ConfigureSelmeVik or ConfigureDorranixServices then adds the family's own implementations of a
 * few interfaces. RegisterViews is separate: it reads the headset type from ApplicationSettings
 * and hands view registration to a builder for that family.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Providers;
using VR.Tool.Core.Services;
using VR.Tool.Core.Settings;
using VR.Tool.Core.Dorranix.Models.Device;
using VR.Tool.Core.Dorranix.Providers;
using VR.Tool.Core.Elletor.Models.Device;
using VR.Tool.Core.Elletor.Providers;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Providers;
using VR.Tool.Extensions.DependencyInjection;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.Services;
using VR.Tool.WpfApp.Strategies;
using VR.Tool.WpfApp.UserControls;
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Dorranix;
using VR.Tool.WpfApp.ViewModels.Vrg;
using VR.Tool.WpfApp.Views.Menu;
using VR.Tool.WpfApp.Views.Menu.FullTool;
using VR.Tool.WpfApp.Views.Menu.Dorranix;
using VR.Tool.WpfApp.Views.Menu.Elletor;
using VR.Tool.WpfApp.Views.Settings;
using VR.Tool.Common.Providers;
using Selvelix.Common.Extensions;
using Selvelix.WPF.Utils;
using VR.Tool.WpfApp.Providers;
using VR.Tool.WpfApp.Contexts;
using VR.Tool.WpfApp.Interfaces;
using VR.Tool.WpfApp.Localization;
using IUltraleapInstallationService = VR.Tool.WpfApp.Services.IUltraleapInstallationService;
using UltraleapInstallationServiceDorranix = VR.Tool.WpfApp.Services.UltraleapInstallationServiceDorranix;
using UltraleapInstallationServiceElletor = VR.Tool.WpfApp.Services.UltraleapInstallationServiceElletor;
using VR.Tool.WpfApp.UserControls.ScreenSettings;
using VR.Tool.WpfApp.UserControls.HandsSettings;
using VR.Tool.WpfApp.UserControls.EyesSettings;
using VR.Tool.WpfApp.UserControls.PowerSettings;
using VR.Tool.WpfApp.UserControls.SoundSettings;
using VR.Tool.WpfApp.UserControls.FirmwareSettings;
using VR.Tool.WpfApp.UserControls.AdvancedSettings;
using VR.Tool.WpfApp.UserControls.DriversSettings;
using VR.Tool.WpfApp.ViewModels.FullTool;
using VR.Tool.WpfApp.ViewModels.FullTool.Qa;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Options;
using VR.Tool.WpfApp.UserControls.FullTool.Qa;
using VR.Tool.WpfApp.UserControls.ConnectedHeadset;
using VR.Tool.WpfApp.UserControls.MixedRealityFirmwareSettings;
using VR.Tool.WpfApp.UserControls.OverviewSettings;
using VR.Tool.WpfApp.UserControls.RenderingSettings;
using VR.Tool.WpfApp.UserControls.VirtualDesktopSettings;
using VR.Tool.WpfApp.UserControls.VrViewSettings;

namespace VR.Tool.WpfApp.Startups;

/// <summary>
/// Takes its configuration through the constructor and exposes each setup step as a virtual method,
/// so a subclass can override any single step while keeping the others.
/// </summary>
public class Startup
{
    /// <summary>
    /// Both values come from the caller and are only stored. ConfigureServices passes Configuration
    /// to AddCoreServices, RegisterSingletonLogsProviderWithOptions and the "Urls" options binding.
    /// </summary>
    public Startup(IConfiguration configuration, IHostEnvironment hostEnvironment)
    {
        Configuration = configuration;
        HostEnvironment = hostEnvironment;
    }

    public IConfiguration Configuration { get; }
    private IHostEnvironment HostEnvironment { get; }

    /// <summary>
    /// Only adds descriptors to the collection; nothing is built here. The factory lambdas run when
    /// a service is first resolved, so whatever GetHeadsetType reads must be available by then, not
    /// when this method runs. When the same service type is registered twice, resolving a single
    /// instance returns the later registration.
    /// </summary>
    public virtual void ConfigureServices(IServiceCollection services)
    {
        services.AddLogging();
        services.AddOptions();
        services.RegisterDateTimeProvider();

        // A singleton, so every resolve returns the same window for the container's lifetime.
        services.AddSingleton<MainWindow>();

        // Picks the family's resource type from the headset type. For Dorranix, ResourcesDorranix
        // goes in as the first provider and the shared Resources type as the second. Any other
        // headset type throws NotSupportedException on first resolve. As a singleton, this factory
        // runs only once per container.
        services.AddSingleton<ITranslationProvider>(sp =>
        {
            var type = sp.GetHeadsetType() switch
            {
                HeadsetType.Dorranix => typeof(ResourcesDorranix),
                HeadsetType.Elletor => typeof(ResourcesElletor),
                _ => throw new NotSupportedException()
            };

            var translationProvider = new ResxTranslationProvider(type);
            var commonResourceProvider = new ResxTranslationProvider(typeof(Resources));
            return new DoubleResourceTranslationProvider(translationProvider, commonResourceProvider);
        });

        // The headset type is read once, when this singleton is first built, and passed to the
        // constructor.
        services.AddSingleton<IHeadsetTypeProvider>(sp => new HeadsetTypeProvider(sp.GetHeadsetType()));

        #region View Models

        // Transient: each resolve constructs a new MainWindowViewModel, unlike the singleton
        // MainWindow above.
        services.AddTransient<MainWindowViewModel>();

        // The view model is a singleton and keeps its state across every resolve, while each
        // resolve of the transient control builds a new control.
        services.AddSingleton<SocialNetworkIconsViewModel>();
        services.AddTransient<SocialNetworkIconsUserControl>();

        // The wizard service is shared as one instance, while each resolve of WizardViewModel
        // creates a new view model.
        services.AddSingleton<IWizardService, WizardService>();
        services.AddTransient<WizardViewModel>();

        services.AddTransient<WizardWelcomePageViewModel>();
        services.AddTransient<WizardConnectionPageViewModel>();

        // The base hardware-check view model and both family variants are registered under their
        // own concrete types, so each is resolved by asking for that exact class.
        services.AddTransient<WizardHardwareCheckBaseViewModel>();
        services.AddTransient<WizardHardwareCheckVrgViewModel>();
        services.AddTransient<WizardHardwareCheckDorranixViewModel>();

        services.AddTransient<WizardElletorRuntimeViewModel>();
        services.AddTransient<WizardHandTrackingDorranixViewModel>();
        services.AddTransient<WizardHandTrackingVrgViewModel>();
        services.AddTransient<WizardOpenXrDriverPageViewModel>();
        services.AddTransient<WizardSteamVrDriverPageViewModel>();
        services.AddTransient<WizardTrackingSystemPageViewModel>();
        services.AddTransient<WizardSummaryPageViewModel>();
        services.AddTransient<WizardReadyToGoPageViewModel>();

        // Transient with a factory, so the headset type is read again and
        // WizardStrategyFactory.Create runs on every resolve. It receives the provider so it can
        // resolve further services.
        services.AddTransient<IWizardStrategy>(s => WizardStrategyFactory.Create(s.GetHeadsetType(), s));

        // A singleton, so every consumer that resolves WizardContext gets the same instance.
        services.AddSingleton<WizardContext>();

        // The connected-headset view model is shared as one instance, while the family-specific
        // connected and not-connected controls are built fresh on each resolve.
        services.AddSingleton<ConnectedHeadsetViewModel>();
        services.AddTransient<ConnectedHeadsetElletorUserControl>();
        services.AddTransient<ConnectedHeadsetDorranixUserControl>();
        services.AddTransient<ConnectedHeadsetNotConnectedElletor>();
        services.AddTransient<ConnectedHeadsetNotConnectedDorranix>();
        services.AddTransient<HomeVrgViewModel>();
        services.AddTransient<HomeElletorView>();
        services.AddTransient<HomeDorranixViewModel>();
        services.AddTransient<HomeDorranixView>();

        services.AddTransient<DorranixWelcomePageUserControl>();

        services.AddTransient<DeviceOverviewViewModel>();

        services.AddTransient<InfoCarouselViewModel>();

        services.AddTransient<MyHeadsetElletorUserControl>();
        services.AddTransient<MyHeadsetDorranixUserControl>();

        // Each settings area below follows one pattern: a transient view model plus separate
        // Elletor and Dorranix user controls. Each resolve therefore gives a fresh view model and
        // control.
        services.AddTransient<SettingsViewModel>();
        services.AddTransient<SettingsView>();

        services.AddTransient<Views.Settings.HeadsetView>();

        services.AddTransient<RenderingSettingsViewModel>();
        services.AddTransient<RenderingSettingsDorranixUserControl>();
        services.AddTransient<RenderingSettingsElletorUserControl>();

        services.AddTransient<ScreenSettingsViewModel>();
        services.AddTransient<ScreenSettingsElletorUserControl>();
        services.AddTransient<ScreenSettingsDorranixUserControl>();

        services.AddTransient<HandsSettingsViewModel>();
        services.AddTransient<HandsSettingsDorranixUserControl>();
        services.AddTransient<HandsSettingsElletorUserControl>();

        services.AddTransient<EyesSettingsViewModel>();
        services.AddTransient<EyesSettingsElletorUserControl>();
        services.AddTransient<EyesSettingsDorranixUserControl>();

        services.AddTransient<PowerSettingsViewModel>();
        services.AddTransient<PowerSettingsElletorUserControl>();
        services.AddTransient<PowerSettingsDorranixUserControl>();

        services.AddTransient<SoundSettingsViewModel>();
        services.AddTransient<ElletorSoundSettingsUserControl>();
        services.AddTransient<DorranixSoundSettingsUserControl>();

        services.AddTransient<FirmwareSettingsViewModel>();
        services.AddTransient<FirmwareSettingsUserControlElletor>();
        services.AddTransient<FirmwareSettingsFetchUserControlElletor>();
        services.AddTransient<FirmwareSettingsFetchUserControlDorranix>();
        services.AddTransient<FirmwareSettingsUserControlDorranix>();

        services.AddTransient<AdvancedSettingsViewModel>();
        services.AddTransient<AdvancedSettingsElletorUserControl>();
        services.AddTransient<AdvancedSettingsDorranixUserControl>();

        services.AddTransient<SoftwareView>();

        // The base class is registered as a concrete transient next to its Vrg and Dorranix
        // variants. Resolving it directly needs a class the container can construct.
        services.AddTransient<DriversSettingsViewModelBase>();
        services.AddTransient<DriversSettingsVrgViewModel>();
        services.AddTransient<DriversSettingsDorranixViewModel>();
        services.AddTransient<DriversSettingsElletorUserControl>();
        services.AddTransient<DriversSettingsDorranixUserControl>();

        services.AddTransient<VrViewSettingsViewModel>();
        services.AddTransient<VrViewSettingsUserControlElletor>();
        services.AddTransient<VrViewSettingsUserControlDorranix>();

        services.AddTransient<VirtualDesktopSettingsViewModel>();
        services.AddTransient<VirtualDesktopSettingsUserControlElletor>();
        services.AddTransient<VirtualDesktopSettingsUserControlDorranix>();

        services.AddTransient<TrackingView>();
        
        // Overview settings use a separate view model per family, not one shared view model with
        // two controls as in the settings areas above.
        services.AddTransient<OverviewSettingsElletorViewModel>();
        services.AddTransient<OverviewSettingsElletorUserControl>();

        services.AddTransient<OverviewSettingsDorranixViewModel>();
        services.AddTransient<OverviewSettingsDorranixUserControl>();
        
        // The tracking-system settings from here to the Vicon pair each use a single view model
        // and control, with no family split.
        services.AddTransient<LighthouseSettingsViewModel>();
        services.AddTransient<LighthouseSettingsUserControl>();
        
        services.AddTransient<ArtSettingsViewModel>();
        services.AddTransient<ArtSettingsUserControl>();
        
        services.AddTransient<PolhemusSettingsViewModel>();
        services.AddTransient<PolhemusSettingsUserControl>();
        
        services.AddTransient<ImuSettingsViewModel>();
        services.AddTransient<ImuSettingsUserControl>();

        services.AddTransient<OptitrackSettingsViewModel>();
        services.AddTransient<OptitrackSettingsUserControl>();
        
        services.AddTransient<ViconSettingsViewModel>();
        services.AddTransient<ViconSettingsUserControl>();
        
        services.AddTransient<MixedRealityViewModel>();
        services.AddTransient<MixedRealityView>();

        services.AddTransient<MixedRealityGeneralSettingsViewModel>();
        services.AddTransient<MixedRealityGeneralSettingsDorranixUserControl>();
        services.AddTransient<MixedRealityGeneralSettingsElletorUserControl>();

        services.AddTransient<ExposureViewModel>();
        services.AddTransient<ExposureSettingsDorranixUserControl>();
        services.AddTransient<ExposureSettingsElletorUserControl>();

        services.AddTransient<MaskingSettingsViewModel>();
        services.AddTransient<MaskingSettingsDorranixUserControl>();
        services.AddTransient<MaskingSettingsElletorUserControl>();

        services.AddTransient<BroadcastSettingsViewModel>();
        services.AddTransient<BroadcastSettingsUserControl>();

        services.AddTransient<MixedRealityFirmwareSettingsViewModel>();
        services.AddTransient<MixedRealityFirmwareInfoViewModel>();
        services.AddTransient<MixedRealityFirmwareSettingsUserControlElletor>();
        services.AddTransient<MixedRealityFirmwareSettingsUserControlDorranix>();

        services.AddTransient<ButtonSettingsDorranixUserControl>();
        services.AddTransient<ButtonSettingsDorranixViewModel>();

        services.AddTransient<ExploreViewModel>();
        services.AddTransient<ExploreView>();

        services.AddTransient<DocumentationViewModel>();
        services.AddTransient<DocumentationView>();

        services.AddTransient<MyHeadsetViewModel>();

        // Transient, so each resolve of IContext creates a new WpfContext.
        services.AddTransient<IContext, WpfContext>();

        // The full-tool pages are registered as transient view and view model pairs.
        services.AddTransient<FullToolViewModel>();
        services.AddTransient<FullToolView>();
        services.AddTransient<AdminViewModel>();
        services.AddTransient<AdminView>();
        services.AddTransient<DebugViewModel>();
        services.AddTransient<DebugView>();
        services.AddTransient<PeripheralViewModel>();
        services.AddTransient<PeripheralView>();
        services.AddTransient<StatsViewModel>();
        services.AddTransient<StatsView>();
        services.AddTransient<TemperatureViewModel>();
        services.AddTransient<TemperatureView>();
        services.AddTransient<TestingViewModel>();
        services.AddTransient<TestingView>();

        services.AddTransient<DisplayQualityTestingWindow>();
        services.AddTransient<DisplayQualityTestWizardViewModel>();

        services.AddTransient<QaView>();
        // Written with its full namespace, so the registered type is exactly this QaViewModel.
        services.AddTransient<VR.Tool.WpfApp.ViewModels.FullTool.Qa.QaViewModel>();
        services.AddTransient<QaHeadsetViewModel>();
        services.AddTransient<QaDisplaySettingsViewModel>();
        services.AddTransient<QaServoIpdViewModel>();
        services.AddTransient<QaImuViewModel>();
        services.AddTransient<QaStatsViewModel>();
        services.AddTransient<QaMrModuleViewModel>();
        services.AddTransient<QaIrBrightnessViewModel>();
        services.AddTransient<QaLedLogoViewModel>();
        services.AddTransient<QaOv580ViewModel>();
        services.AddTransient<QaOv580UserControl>();

        services.AddTransient<HubCheckerViewModel>();

        services.AddTransient<LighthouseSensorTestViewModel>();
        services.AddTransient<LighthouseSensorsDataViewModel>();

        services.AddTransient<LcdBacklightPwmSettingsViewModel>();

        #endregion

        // Core services are added after the view-model registrations. For any service type
        // registered both here and in the shared list, resolving one instance returns whichever
        // was added last.
        services.AddCoreServices(Configuration);

        // ActivatorUtilities.CreateInstance builds the concrete factory and fills its constructor
        // parameters from the provider, even though ElletorDeviceValueFactory and
        // DorranixDeviceValueFactory are not registered themselves. A headset type outside the two
        // families throws InvalidOperationException with that value in the message.
        services.AddSingleton<IDeviceValueFactory>(sp =>
        {
            var headsetType = sp.GetHeadsetType();
            return headsetType switch
            {
                HeadsetType.Elletor    => ActivatorUtilities.CreateInstance<ElletorDeviceValueFactory>(sp),
                HeadsetType.Dorranix => ActivatorUtilities.CreateInstance<DorranixDeviceValueFactory>(sp),
                _                     => throw new InvalidOperationException($"Invalid headset type {headsetType}.")
            };
        });

        // The popup and wait-dialog providers are shared singletons, while the tool-update popup
        // provider is rebuilt on each resolve.
        services.AddSingleton<IPopupWindowProvider, PopupWindowProvider>();
        services.AddSingleton<IWaitDialogProvider, WaitDialogProvider>();
        services.AddTransient<IToolUpdatePopupProvider, ToolUpdatePopupProvider>();
        services.AddSingleton<IDisplayDetector, DisplayDetector>();
        
        // Navigation and tab navigation are singletons, so every view that resolves them works
        // with the same instances.
        services.AddSingleton<INavigationService, NavigationService>();
        services.AddSingleton<ITabNavigationService, TabNavigationService>();

        services.AddSingleton<ISearchService, SearchService>();
        
        // The Elletor service check and the runtime check are registered for both families;
        // nothing here limits them to an Elletor run.
        services.AddSingleton<ICheckElletorServiceService, CheckElletorServiceService>();
        services.AddSingleton<ICheckRuntimeService, CheckRuntimeService>();

        services.AddSingleton<ISoundDevicesProvider, SoundDevicesProvider>();
        // Registered as a singleton, so every resolve returns the same audio notification client.
        services.AddSingleton<IAudioNotificationClient, AudioNotificationClient>();

        services.AddSingleton<IDiagnosticDumpCreator, DiagnosticDumpCreator>();
        services.AddSingleton<IHubCheckerService, HubCheckerService>();

        services.AddSingleton<IWaitForReconnectDialogProvider, WaitForReconnectDialogProvider>();
        services.AddSingleton<IResettingDeviceParameterFactory, ResettingDeviceParameterFactory>();

        services.AddSingleton<IFirmwareWindowsService, FirmwareWindowsService>();

        services.AddSingleton<ILocalizedEnumViewModelFactory, LocalizedEnumViewModelFactory>();

        services.AddSingleton<ICommandFactory, CommandFactory>();

        // The banner providers are created with new rather than through the container, so their
        // constructors receive nothing from it. An unsupported headset type throws
        // NotSupportedException when the provider is first resolved.
        services.AddSingleton<IBannerContentProvider>(x => x.GetHeadsetType() switch
        {
            HeadsetType.Dorranix => new DorranixBannerContentProvider(),
            HeadsetType.Elletor => new ElletorBannerContentProvider(),
            _ => throw new NotSupportedException()
        });

        // Registers the logs provider as a singleton with options read from Configuration.
        services.RegisterSingletonLogsProviderWithOptions(Configuration);

        // Binds the "Urls" configuration section to UrlOptions for consumers of the options
        // pattern. If that section is missing, the UrlOptions properties keep their default
        // values.
        services.Configure<UrlOptions>(Configuration.GetSection("Urls"));

        services.AddSingleton<IUsbDeviceEnumerator, UsbDeviceEnumerator>();
    }

    /// <summary>
    /// Reads the headset type from the given settings rather than from the service provider. The
    /// builder is created, asked to register views and then dropped. A value outside the two
    /// families throws ArgumentException naming it.
    /// </summary>
    public virtual void RegisterViews(ApplicationSettings applicationSettings)
    {
        switch (applicationSettings.HeadsetType)
        {
            case HeadsetType.Elletor:
                new ElletorViewBuilder(applicationSettings).RegisterViews();
                break;
            case HeadsetType.Dorranix:
                new DorranixViewBuilder(applicationSettings).RegisterViews();
                break;
            default:
                throw new ArgumentException($"HeadsetType {applicationSettings.HeadsetType} is not supported.");
        }
    }

    /// <summary>
    /// Meant to be called alongside ConfigureServices for a Elletor run; it adds the family
    /// implementations of interfaces that the shared registrations do not provide.
    /// </summary>
    public virtual void ConfigureSelmeVik(IServiceCollection services)
    {
        services.AddTransient<IAddressProvider, AddressProviderElletor>();
        // This wizard page view model is registered only on the Elletor path. A container set up
        // with ConfigureDorranixServices instead cannot resolve it.
        services.AddTransient<VrgWizardDriversPageViewModel>();

        // IUltraleapInstallationService here is the alias declared among the using directives, so
        // the registration targets the VR.Tool.WpfApp.Services interface.
        services.AddTransient<IUltraleapInstallationService, UltraleapInstallationServiceElletor>();
        services.AddTransient<IHubDefinitionProvider, ElletorHubDefinitionProvider>();
    }

    /// <summary>
    /// Counterpart of ConfigureSelmeVik; calling both on one collection would register two
    /// implementations of each interface, and a single resolve then returns the one registered
    /// last.
    /// </summary>
    public virtual void ConfigureDorranixServices(IServiceCollection services)
    {
        // Registers the Dorranix implementations of the same three interfaces the Elletor path
        // registers. This path adds no wizard drivers page view model.
        services.AddTransient<IAddressProvider, AddressProviderDorranix>();
        services.AddTransient<IUltraleapInstallationService, UltraleapInstallationServiceDorranix>();
        services.AddTransient<IHubDefinitionProvider, DorranixHubDefinitionProvider>();
        // Dorranix also needs its own core services on top of AddCoreServices; Elletor has no
        // such call here.
        services.AddDorranixCoreServices();
    }
}
