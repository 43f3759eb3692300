/*
 * Starts the WPF application by building a generic host with Sentry off and Serilog on. It then
 * hooks a last-chance handler for unhandled exceptions and hands the host's services to
 * ServiceLocator. Finally it creates and runs App with that host.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using VR.Tool.Common;
using VR.Tool.WpfApp.Localization;
using System;
using System.Windows;
using Microsoft.Extensions.Logging;

namespace VR.Tool.WpfApp;

class Program
{
    private const bool UseSentry = false;
    private const bool UseSerilog = true;

    public static IHostBuilder CreateHostBuilder(string[] args)
    {
        return HostBuilderInitializer.CreateHostBuilder(UseSentry, UseSerilog, args);
    }

    [STAThread]
    static void Main()
    {
        // Main takes no arguments, so the host is always built from an empty argument array.
        var host = CreateHostBuilder([]).Build();
        
        AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
        {
            var exception = args.ExceptionObject as Exception;

            var errorMessage = string.Format(Resources.ApplicationFatalErrorWithDetail, args.ExceptionObject);

            // Show the error message to the user.
            MessageBox.Show(errorMessage);

            // The logger is resolved only once a crash happens, after the modal message box has
            // been dismissed.
            var appLogger = host.Services.GetRequiredService<ILogger<Program>>();
            if (exception is not null)
            {
                appLogger.LogCritical(exception, Resources.ApplicationFatalError);
            }
            else
            {
                appLogger.LogCritical(string.Format(Resources.ApplicationFatalErrorWithDetail, args.ExceptionObject));
            }
        };

        // This is done before App is created and run, so the provider is already set when the app
        // starts.
        ServiceLocator.Instance.Configure(host.Services);

        App app = new(host);
        app.InitializeComponent();
        app.Run();
    }


}
