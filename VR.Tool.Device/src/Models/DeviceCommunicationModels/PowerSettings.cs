/*
 * Carries the three power timeouts (screen off, sleep, hibernate) together with six arrays of
 * allowed values, a full set and a limited set for each timeout. Nothing can change the values
 * from outside once built; the only way to fill them is through one of the two constructors.
 */
using System;

namespace VR.Tool.Device.Models.DeviceCommunicationModels
{
    public class PowerSettings
    {
        /// <summary>
        /// Runs the three-timeout constructor first through this(...), then stores the arrays as
        /// given. A null argument replaces the empty default with null, and the caller's array is
        /// kept by reference, not copied.
        /// </summary>
        public PowerSettings(TimeSpan screenOff, TimeSpan sleep, TimeSpan hibernate,
            TimeSpan[] screenOffSupportedValues,
            TimeSpan[] sleepSupportedValues,
            TimeSpan[] hibernateSupportedValues,
            TimeSpan[] limitedScreenOffSupportedValues,
            TimeSpan[] limitedSleepSupportedValues,
            TimeSpan[] limitedHibernateSupportedValues): this(screenOff, sleep, hibernate)
        {
            ScreenOffSupportedValues = screenOffSupportedValues;
            SleepSupportedValues = sleepSupportedValues;
            HibernateSupportedValues = hibernateSupportedValues;
            LimitedScreenOffSupportedValues = limitedScreenOffSupportedValues;
            LimitedSleepSupportedValues = limitedSleepSupportedValues;
            LimitedHibernateSupportedValues = limitedHibernateSupportedValues;
        }
        public PowerSettings(TimeSpan screenOff, TimeSpan sleep, TimeSpan hibernate)
        {
            ScreenOff = screenOff;
            Sleep = sleep;
            Hibernate = hibernate;
        }
        /// <summary>
        /// The empty defaults keep these arrays non-null when only the three timeouts are supplied.
        /// </summary>
        public TimeSpan[] ScreenOffSupportedValues { get; } = new TimeSpan[0];
        public TimeSpan[] SleepSupportedValues { get; } = new TimeSpan[0];
        public TimeSpan[] HibernateSupportedValues { get; } = new TimeSpan[0];
        public TimeSpan[] LimitedScreenOffSupportedValues { get; } = new TimeSpan[0];
        public TimeSpan[] LimitedSleepSupportedValues { get; } = new TimeSpan[0];
        public TimeSpan[] LimitedHibernateSupportedValues { get; } = new TimeSpan[0];

        public TimeSpan ScreenOff { get; }
        public TimeSpan Sleep { get; } 
        public TimeSpan Hibernate { get; }
    }
}
