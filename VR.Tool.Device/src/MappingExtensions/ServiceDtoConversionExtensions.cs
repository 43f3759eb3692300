/*
 * Translates firmware, display identification and screensaver replies into model objects, and
 * turns power settings back into a screensaver request. Screensaver states zero to three count how
 * many of screen off, sleep and hibernate are enabled, and TimeSpan.MaxValue marks a disabled
 * stage, so ToPowerSettings and ToScreensaverRequest mirror each other.
 */
using System.Globalization;

using Selvelix.Common;

using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.Device.Models.DisplayDetectorModels;

namespace VR.Tool.Device.MappingExtensions
{
    public static class ServiceDtoConversionExtensions
    {
        public static FirmwareVersion ToFirmwareVersion(this FirmwareVersionResponseData response)
        {
            // An empty or missing build date yields null; otherwise the text must match the
            // pattern with its offset exactly or ParseExact throws, and the instant is converted
            // to local time.
            DateTime? dt = string.IsNullOrEmpty(response.BuildDate) ? null : (DateTimeOffset.ParseExact(response.BuildDate, "yyyy-MM-dd HH:mm:ss zzz", CultureInfo.InvariantCulture)).LocalDateTime;
            // A missing build type or VCS version becomes an empty string.
            return new FirmwareVersion(response.Major, response.Minor, response.Bugfix, response.BuildNumber, response.BuildType ?? string.Empty, response.VcsVersion ?? string.Empty, dt);
        }

        /// <summary>
        /// Each panel keeps only its serial, manufacturer id and whether tiling is enabled.
        /// </summary>
        public static DisplayDetectorData ToDisplayDetectorData(this IdentResponse response) =>
            new(
                response.Sn,
                new DisplayDetectorPanelData(response.LeftPanel.Sn, response.LeftPanel.ManufacturerId, response.LeftPanel.TiledConfig.Enabled),
                new DisplayDetectorPanelData(response.RightPanel.Sn, response.RightPanel.ManufacturerId, response.RightPanel.TiledConfig.Enabled));

        public static PowerSettings ToPowerSettings(this ScreensaverResponse response)
        {
            // All three timeouts go through the Guard check before the state is looked at,
            // including those the chosen state ignores.
            Guard.IsNotNullInContext(response.Timeout, "response.Timeout");
            Guard.IsNotNullInContext(response.Timeout2, "response.Timeout2");
            Guard.IsNotNullInContext(response.Timeout3, "response.Timeout3");
            TimeSpan? screenOff;
            TimeSpan? sleep;
            TimeSpan? hibernate;
            // Example: MaxState 2 with Timeout 300 and Timeout2 3600 gives screen off after 5
            // minutes, sleep after 1 hour and hibernate MaxValue; any state outside 0 to 3 throws.
            switch (response.MaxState)
            {
                case 0:
                    screenOff = TimeSpan.MaxValue;
                    sleep = TimeSpan.MaxValue;
                    hibernate = TimeSpan.MaxValue;
                    break;

                case 1:
                    screenOff = TimeSpan.FromSeconds(response.Timeout.Value);
                    sleep = TimeSpan.MaxValue;
                    hibernate = TimeSpan.MaxValue;
                    break;

                case 2:
                    screenOff = TimeSpan.FromSeconds(response.Timeout.Value);
                    sleep = TimeSpan.FromSeconds(response.Timeout2.Value);
                    hibernate = TimeSpan.MaxValue;
                    break;

                case 3:
                    screenOff = TimeSpan.FromSeconds(response.Timeout.Value);
                    sleep = TimeSpan.FromSeconds(response.Timeout2.Value);
                    hibernate = TimeSpan.FromSeconds(response.Timeout3.Value);
                    break;
                default:
                    throw new InvalidOperationException("Invalid max state.");
            }

            // Each option list converts the device's allowed values from seconds and appends
            // MaxValue as the never option.
            var availableScreenOff = response.Available.Select(seconds => TimeSpan.FromSeconds(seconds)).ToList();

            availableScreenOff.Add(TimeSpan.MaxValue);
            var availableSleep = response.Available.Select(seconds => TimeSpan.FromSeconds(seconds)).ToList();
            availableSleep.Add(TimeSpan.MaxValue);

            // in 0 screensaver state sleep field is missing so it's set to default (or last screen off time) in this cycle
            // so we use response.Available directly (not the list modified in previous cycle to minimize data loss)
            var availableHibernate = response.Available.Select(seconds => TimeSpan.FromSeconds(seconds)).ToList();
            availableHibernate.Add(TimeSpan.MaxValue);
            // The classic lists keep only options of two hours or more, MaxValue included; for
            // example, available values 300 and 7200 give 2 hours and never.
            var availableClassicSleepOnly = availableSleep.Where(seconds => seconds >= TimeSpan.FromHours(2));
            var availableClassicHibernateOnly = availableHibernate.Where(seconds => seconds >= TimeSpan.FromHours(2));

            return new PowerSettings(
                screenOff.Value,
                sleep.Value,
                hibernate.Value,
                availableScreenOff.ToArray(),
                availableSleep.ToArray(),
                availableHibernate.ToArray(),
                availableScreenOff.ToArray(),
                availableClassicSleepOnly.ToArray(),
                availableClassicHibernateOnly.ToArray());
        }

        /// <summary>
        /// Stages are checked in order and the first disabled one fixes the state, so later stages
        /// are not sent; for example, screen off at 300 s with sleep disabled gives MaxState 1 and
        /// Timeout 300.
        /// </summary>
        public static ScreensaverRequest ToScreensaverRequest(this PowerSettings powerSettings)
        {
            if (powerSettings.ScreenOff == TimeSpan.MaxValue)
            {
                return new ScreensaverRequest
                {
                    MaxState = 0
                };
            }
            if (powerSettings.Sleep == TimeSpan.MaxValue)
            {
               return new ScreensaverRequest
                {
                    MaxState = 1,
                    Timeout = Convert.ToInt32(powerSettings.ScreenOff.TotalSeconds)
                };
            }
            if (powerSettings.Hibernate == TimeSpan.MaxValue)
            {
                return new ScreensaverRequest
                {
                    MaxState = 2,
                    Timeout = Convert.ToInt32(powerSettings.ScreenOff.TotalSeconds),
                    Timeout2 = Convert.ToInt32(powerSettings.Sleep.TotalSeconds)
                };
            }
            return new ScreensaverRequest
            {
                MaxState = 3,
                Timeout = Convert.ToInt32(powerSettings.ScreenOff.TotalSeconds),
                Timeout2 = Convert.ToInt32(powerSettings.Sleep.TotalSeconds),
                Timeout3 = Convert.ToInt32(powerSettings.Hibernate.TotalSeconds)
            };
        }
    }
}
