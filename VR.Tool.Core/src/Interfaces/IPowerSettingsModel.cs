/*
 * Power settings as nullable TimeSpans for screen off, sleep and hibernate, each with an array of
 * supported values.
 */
namespace VR.Tool.Core.Interfaces;

public interface IPowerSettingsModel : IPowerSettingsModelBase
{
    TimeSpan? ScreenOffTime { get; set; }
    TimeSpan? SleepTime { get; set; }
    TimeSpan? HibernateTime { get; set; }
    TimeSpan[] ScreenOffSupportedValues { get; }
    TimeSpan[] SleepSupportedValues { get; }
    TimeSpan[] HibernateSupportedValues { get; }
}
