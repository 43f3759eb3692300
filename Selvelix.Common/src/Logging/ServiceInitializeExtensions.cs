/*
 * Logs POSIX signals and can run an action at process exit. AddAppSchutdownLogging builds the
 * options, lets the caller change them, and registers them and AppSchutdownLoggingProvider as
 * singletons. The provider hooks everything in its constructor, so nothing is hooked until
 * UseAppSchutdownLogging resolves it from the application services. The registrations are held in
 * a list for the provider's lifetime.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Selvelix.Common.Logging;

public class AppSchutdownLoggingOptions
{
    public bool LogPosixSignals { get; set; } = true;
    public Action<object?, EventArgs>? ProcessExitAction { get; set; }
    public LogLevel LogLevel { get; set; } = LogLevel.Information;
}

internal class AppSchutdownLoggingProvider
{
    private readonly AppSchutdownLoggingOptions _options;
    private readonly ILogger<AppSchutdownLoggingProvider> _logger;
    private readonly List<PosixSignalRegistration> _signalRegistrations = new();

    public AppSchutdownLoggingProvider(AppSchutdownLoggingOptions options, ILogger<AppSchutdownLoggingProvider> logger)
    {
        _options = options;
        _logger = logger;

        // With LogPosixSignals false and no ProcessExitAction, the provider registers nothing.
        if (_options.LogPosixSignals)
        {
            RegisterPosixSignalLogingHooks();
        }

        if (_options.ProcessExitAction != null)
        {
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(_options.ProcessExitAction);
        }
    }

    private void RegisterPosixSignalLogingHooks()
    {
        // These six signals are registered only on Linux; the four below are registered on every
        // platform.
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            _signalRegistrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGTSTP, context => LogPosixSignal(context.Signal)));
            _signalRegistrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGTTOU, context => LogPosixSignal(context.Signal)));
            _signalRegistrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGTTIN, context => LogPosixSignal(context.Signal)));
            _signalRegistrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGWINCH, context => LogPosixSignal(context.Signal)));
            _signalRegistrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGCONT, context => LogPosixSignal(context.Signal)));
            _signalRegistrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGCHLD, context => LogPosixSignal(context.Signal)));
        }

        // The handlers never set Cancel on the context, so after logging, each signal still gets
        // its default handling.
        _signalRegistrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGTERM, context => LogPosixSignal(context.Signal)));
        _signalRegistrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGQUIT, context => LogPosixSignal(context.Signal)));
        _signalRegistrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGINT, context => LogPosixSignal(context.Signal)));
        _signalRegistrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGHUP, context => LogPosixSignal(context.Signal)));
    }

    private void LogPosixSignal(PosixSignal signal)
    {
        // The signal is printed by its enum name, for example 'SIGTERM'.
        _logger.Log(_options.LogLevel, $"The application received a POSIX kill signal: '{signal}'...");
    }
}

public static class ServiceInitializeExtensions
{
    public static IServiceCollection AddAppSchutdownLogging(this IServiceCollection services, Action<AppSchutdownLoggingOptions>? configure = null)
    {
        // The defaults are LogPosixSignals true, LogLevel Information and no exit action;
        // configure runs before registration, so the registered singleton holds its changes.
        var options = new AppSchutdownLoggingOptions();

        configure?.Invoke(options);

        services.AddSingleton(options);
        services.AddSingleton<AppSchutdownLoggingProvider>();

        return services;
    }

    public static void UseAppSchutdownLogging(this IApplicationBuilder applicationBuilder)
    {
        // Resolving is the point here: it creates the singleton and so runs its constructor once;
        // the returned instance is discarded.
        _ = applicationBuilder.ApplicationServices.GetRequiredService<AppSchutdownLoggingProvider>();
    }
}
