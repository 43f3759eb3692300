using FluentValidation;
using HubChecker;
using Microsoft.Extensions.DependencyInjection;
using VR.Tool.Core.Executors;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Handlers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Options;
using VR.Tool.Core.Providers;
using VR.Tool.Core.Services;
using VR.Tool.Core.Services.Lighthouse;
using VR.Tool.Core.Validators;
using VR.Tool.Device.Factories;
using VR.Tool.Device.Interfaces;

namespace VR.Tool.Extensions.DependencyInjection;

public static class ServiceCollectionExtensions
{
	/// <summary>
	/// Registers the real Lighthouse wrapper; use this or the dummy variant, because a second
	/// registration replaces the first on resolve.
	/// </summary>
	public static IServiceCollection RegisterLighthouseTestServices(this IServiceCollection services)
	{
		services.AddSingleton<ILighthouseAPIWrapper, LighthouseAPIWrapper>();

		return services;
	}

	/// <summary>
	/// Same contract as the real registration, backed by DummyLighthouseAPIWrapper.
	/// </summary>
	public static IServiceCollection RegisterDummyLighthouseTestServices(this IServiceCollection services)
	{
		services.AddSingleton<ILighthouseAPIWrapper, DummyLighthouseAPIWrapper>();

		return services;
	}

	/// <summary>
	/// The token handler is transient because the HTTP client factory builds a new handler pipeline
	/// per client, and it must be registered before AddHttpMessageHandler can resolve it.
	/// </summary>
	public static IServiceCollection RegisterToolUpdateServices(this IServiceCollection services)
	{
		services.AddTransient<TokenAuthHeaderHandler>();
		services.AddTransient<AuthenticationTokenProviderOptions>();
		services.AddHttpClient<IAuthTokenProvider, AuthTokenProvider>();
		services.AddSingleton<IToolUpdateService, ToolUpdateService>();
		// Only the download client carries the auth token handler; the token provider's own client
		// is sent without it.
		services.AddHttpClient<IDownloadService, DownloadService>()
		.AddHttpMessageHandler<TokenAuthHeaderHandler>();

		return services;
	}

	public static IServiceCollection RegisterOV580ToolExecutor(this IServiceCollection services)
	{
		// Transient, so every resolve yields a new executor instance.
		services.AddTransient<IOV580ToolExecutor, OV580ToolExecutor>();

		return services;
	}

	public static IServiceCollection RegisterElletorARCamPrototypeTesterExecutor(this IServiceCollection services)
	{
		services.AddTransient<IElletorARCamPrototypeTesterExecutor, ElletorARCamPrototypeTesterExecutor>();

		return services;
	}
}
