/*
 * Builds the application's dependency injection graph. AddCoreServices registers device access,
 * the register layer, feature objects and services as singletons, then calls the smaller Register
 * helpers for HTTP update clients, the lighthouse API wrapper and two transient executors. Several
 * helpers are public so that a host can add or replace pieces; because the last registration of a
 * service type wins when one instance is resolved, calling RegisterDummyLighthouseTestServices
 * after AddCoreServices makes the dummy wrapper the one injected.
 */
using FluentValidation;
using HubChecker;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using VR.Tool.Core.Executors;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Handlers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;
using VR.Tool.Core.Models.Device;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Options;
using VR.Tool.Core.Providers;
using VR.Tool.Core.Services;
using VR.Tool.Core.Services.Firmware;
using VR.Tool.Core.Services.Registers;
using VR.Tool.Core.Services.Lighthouse;
using VR.Tool.Core.Validators;
using VR.Tool.Device.Factories;
using VR.Tool.Device.Interfaces;

namespace VR.Tool.Extensions.DependencyInjection;

public static class ServiceCollectionExtensions
{
	/// <summary>
	/// Registers the core services that the app's constructors need, on the real device path of the
	/// headset family that the ApplicationSettings name. The family's own parts (value factory, hub
	/// definitions, addresses) are registered by the family configuration.
	/// </summary>
	public static IServiceCollection AddCoreServices(this IServiceCollection services, IConfiguration configuration)
	{
		services.AddDeviceManagerFactory();
		// The factory reads the headset type through GetRequiredService on ApplicationSettings, so
		// ApplicationSettings must be registered before this provider is first resolved, or
		// resolution throws.
		services.AddSingleton<IServiceBridgeInterfacesProvider>(sp => new ServiceBridgeInterfacesProvider(sp.GetHeadsetType().ToServiceType()));

		// Each singleton is created once per container and shared by every consumer.
		services.AddSingleton<IDevice, Core.Models.Device.Device>();
		services.AddSingleton<IDeviceParameterFactory, DeviceParameterFactory>();

		services.AddSingleton<IRegisterCommunicationService, RegisterCommunicationService>();
		services.AddSingleton<IRegisterFactory, RegisterFactory>();
		// EyeService and other consumers reach individual register objects through this one shared
		// Registers instance.
		services.AddSingleton<IRegisters, Registers>();
		services.AddSingleton<IRendering, Rendering>();
		services.AddSingleton<IFovRendering, FovRendering>();
		services.AddSingleton<IVirtualDesktop, VirtualDesktop>();
		services.AddSingleton<IUpscaling, Upscaling>();
		services.AddSingleton<ITracking, Tracking>();
		services.AddSingleton<ILighthouse, Lighthouse>();
		services.AddSingleton<IMotionCancellation, MotionCancellation>();
		services.AddSingleton<IArt, Art>();
		services.AddSingleton<IPolhemus, Polhemus>();
		services.AddSingleton<ITrackerOffset, TrackerOffset>();
		services.AddSingleton<IVicon, Vicon>();
		services.AddSingleton<IOptitrack, Optitrack>();
		services.AddSingleton<IOriginOffset, OriginOffset>();
		services.AddSingleton<IEyes, Eyes>();
		services.AddSingleton<IIpd, Ipd>();
		services.AddSingleton<IEyeTracking, EyeTracking>();
		services.AddSingleton<IMr, Mr>();
		services.AddSingleton<IExposure, Exposure>();
		services.AddSingleton<IAutoExposure, AutoExposure>();
		services.AddSingleton<IMixedRealityUpscaling, MixedRealityUpscaling>();
		services.AddSingleton<IMixedRealityWhiteBalance, MixedRealityWhiteBalance>();
		services.AddSingleton<IChromaKey, ChromaKey>();
		services.AddSingleton<IMesh, Mesh>();
		services.AddSingleton<IMeshFill, MeshFill>();
		services.AddSingleton<IMeshColor, MeshColor>();
		services.AddSingleton<IBlending, Blending>();
		services.AddSingleton<ICinemaMode, CinemaMode>();
		services.AddSingleton<IColor, Color>();
		services.AddSingleton<IAdjustment, Adjustment>();
		services.AddSingleton<IHands, Hands>();
		services.AddSingleton<IDebug, Debug>();
		services.AddSingleton<IVrView, VrView>();
		services.AddSingleton<IOpenVrDriver, OpenVrDriver>();

		// Application-level services built on the device and register layers above.
		services.AddSingleton<ISystemService, SystemService>();
		services.AddSingleton<IEyeService, EyeService>();
		services.AddSingleton<IKeysService, KeysService>();
		services.AddSingleton<IImportExportService, JsonImportExportService>();
		services.AddSingleton<IDeviceTypePassedWizardService, DeviceTypePassedWizardService>();
		services.AddSingleton<IDorranixWelcomePageService, DorranixWelcomePageService>();
		services.AddSingleton<IFirmwareService, FirmwareService>();
		services.AddSingleton<IMrFirmwareService, MrFirmwareService>();
		services.AddSingleton<IPowerSettingsModel, PowerSettingsModel>();
		services.AddSingleton<IPowerSettingsSlidersModel, PowerSettingsSlidersModel>();
		// This service and SystemRegistryService are marked Windows-only, so resolving them on
		// another OS runs platform-specific code.
		services.AddSingleton<IComputerComponentInformationService, ComputerComponentInformationService>();
		services.AddSingleton<ISystemRegistryService, SystemRegistryService>();

		// These two helpers are extension methods defined outside this class.
		services.AddInstallerServices();
		services.RegisterNamePipesClient();

		services.RegisterToolUpdateServices();
		services.RegisterLighthouseTestServices();
		// Both executors are transient, so each resolution returns a fresh instance.
		services.RegisterOV580ToolExecutor();
		services.RegisterElletorARCamPrototypeTesterExecutor();

		return services;
	}

	/// <summary>
	/// Registers the real lighthouse API wrapper; AddCoreServices calls this method.
	/// </summary>
	public static IServiceCollection RegisterLighthouseTestServices(this IServiceCollection services)
	{
		services.AddSingleton<ILighthouseAPIWrapper, LighthouseAPIWrapper>();

		return services;
	}

	/// <summary>
	/// Registers the dummy wrapper for the same interface, and when it is called last, it replaces
	/// the real one for single-instance resolution.
	/// </summary>
	public static IServiceCollection RegisterDummyLighthouseTestServices(this IServiceCollection services)
	{
		services.AddSingleton<ILighthouseAPIWrapper, DummyLighthouseAPIWrapper>();

		return services;
	}

	public static IServiceCollection RegisterToolUpdateServices(this IServiceCollection services)
	{
		// The message handler is transient because the HTTP client factory builds a separate
		// handler chain for each client and needs its own handler instance.
		services.AddTransient<TokenAuthHeaderHandler>();
		services.AddTransient<AuthenticationTokenProviderOptions>();
		// A typed client: AuthTokenProvider receives an HttpClient created by the factory.
		services.AddHttpClient<IAuthTokenProvider, AuthTokenProvider>();
		services.AddSingleton<IToolUpdateService, ToolUpdateService>();
		// The typed DownloadService client gets the token handler in its pipeline, so every
		// request, including JSON fetches, passes through it; typed clients resolve transiently,
		// so DownloadService sets BaseAddress on a fresh client each time.
		services.AddHttpClient<IDownloadService, DownloadService>()
		.AddHttpMessageHandler<TokenAuthHeaderHandler>();

		return services;
	}

	public static IServiceCollection RegisterOV580ToolExecutor(this IServiceCollection services)
	{
		services.AddTransient<IOV580ToolExecutor, OV580ToolExecutor>();

		return services;
	}

	public static IServiceCollection RegisterElletorARCamPrototypeTesterExecutor(this IServiceCollection services)
	{
		services.AddTransient<IElletorARCamPrototypeTesterExecutor, ElletorARCamPrototypeTesterExecutor>();

		return services;
	}
}
