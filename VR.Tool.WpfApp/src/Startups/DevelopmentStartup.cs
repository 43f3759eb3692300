/*
 * Adds development-only service registrations on top of the base startup. It always registers a
 * headset-type resolver. Simulated hardware is added only when an environment variable opts in:
 * VRTOOL_USE_MOCKED_HEADSET adds a dummy device manager factory, the simulation control window and
 * its view model, two simulated headsets and two simulated mixed-reality devices.
 * VRTOOL_USE_MOCKED_DISPLAY_DETECTOR separately adds a display detector mock. Each simulated
 * headset is built by a factory delegate when the container first resolves it, not at
 * registration.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Selvelix.Common.Providers;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Mocking;
using VR.Tool.Device.Services.Firmware;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.Views;

namespace VR.Tool.WpfApp.Startups
{
    public class DevelopmentStartup : Startup
    {
        public DevelopmentStartup(IConfiguration configuration, IHostEnvironment hostEnvironment)
            : base(configuration, hostEnvironment)
        {
        }

        public override void ConfigureServices(IServiceCollection services)
        {
            // Base registrations run first, so anything registered below for the same service type
            // comes later and wins when a single instance is resolved.
            base.ConfigureServices(services);

            // Registers a delegate rather than a value, so consumers call it with a provider to
            // get the headset type at that moment.
            services.AddSingleton<Func<IServiceProvider, HeadsetType>>(sp => sp.GetHeadsetType());

            // Only register simulated services if explicitly requested, because it spawns a window
            var useMockedHeadset = Environment.GetEnvironmentVariable("VRTOOL_USE_MOCKED_HEADSET");
            // bool.TryParse accepts only "true" or "false" in any letter case, with surrounding
            // whitespace ignored; an unset variable (null), "1" or "yes" fails to parse and leaves
            // simulation off.
            if (bool.TryParse(useMockedHeadset, out var useMock) && useMock)
            {
                services.AddDummyDeviceManagerFactory();
                services.AddSingleton<SimulationControlViewModel>();
                services.AddSingleton<SimulationControlWindow>();

                // Both calls register SimulatedHeadsetDevice singletons, so an enumerable resolve
                // yields both while a single resolve returns the second; for the first, delays
                // become 2 s before reset, 1 s before removal and 2 s before adding, with
                // Ultraleap.
                RegisterSimulatedDevice(services, 2147479585, "0", 2, 1, 2, true);
                RegisterSimulatedDevice(services, 1234567890, "8", 1, 2, 3, false);

                // Two mixed-reality devices share the same headset-type lambda and differ in the
                // primary flag and in their "01"/"port 1" and "02"/"port 2" strings.
                services.RegisterSimulatedMrDevices(sp => sp.GetHeadsetType(), 1, isPrimary: true, 1, 2, 3, 4, "01", "port 1");
                services.RegisterSimulatedMrDevices(sp => sp.GetHeadsetType(), 1, isPrimary: false, 1, 2, 3, 3, "02", "port 2");
            }

            var useMockedDisplayDetector = Environment.GetEnvironmentVariable("VRTOOL_USE_MOCKED_DISPLAY_DETECTOR");
            // Checked independently of the headset flag, so either mock can be enabled alone.
            if (bool.TryParse(useMockedDisplayDetector, out var mockDetector) && mockDetector)
            {
                services.RegisterSingletonDisplayDetectorMock();
            }
        }

        /// <summary>
        /// Integer delay arguments are whole seconds, converted with TimeSpan.FromSeconds.
        /// </summary>
        private void RegisterSimulatedDevice(
            IServiceCollection services,
            uint serialNumber,
            string productId,
            int delayBeforeReset,
            int delayBeforeRemoval,
            int delayBeforeAdding,
            bool hasUltraleap)
        {
            services.AddSingleton<SimulatedHeadsetDevice>(sp =>
            {
                // The same clock instance supplies Start and is passed to the device, so Start is
                // the UTC time of first resolution.
                var dateTimeProvider = sp.GetRequiredService<IDateTimeProvider>();
                var config = new SimulatedHeadsetDeviceConfiguration
                {
                    Start = dateTimeProvider.Now.UtcDateTime,
                    SerialNumber = serialNumber,
                    ProductId = productId,
                    DelayBeforeReset = TimeSpan.FromSeconds(delayBeforeReset),
                    DelayBeforeRemoval = TimeSpan.FromSeconds(delayBeforeRemoval),
                    DelayBeforeAdding = TimeSpan.FromSeconds(delayBeforeAdding),
                    HasUltraleap = hasUltraleap
                };
                return new SimulatedHeadsetDevice(
                    sp.GetRequiredService<ILogger<SimulatedHeadsetDevice>>(),
                    dateTimeProvider,
                    sp.GetRequiredService<IFirmwareParserFactory>(),
                    config);
            });
        }
    }
}
