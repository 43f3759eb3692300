/*
 * Slider form of the power settings: nullable int slider values for screen off, sleep and
 * hibernate, dictionaries mapping int positions to TimeSpans, and a maximum for each setting.
 */
namespace VR.Tool.Core.Interfaces;

public interface IPowerSettingsSlidersModel : IPowerSettingsModelBase
{
    int? ScreenOffSliderValue { get; set; }
    int? SleepSliderValue { get; set; }
    int? HibernateSliderValue { get; set; }
    Dictionary<int, TimeSpan> ScreenOffSupportedValues { get; }
    Dictionary<int, TimeSpan> SleepSupportedValues { get; }
    Dictionary<int, TimeSpan> HibernateSupportedValues { get; }
    int ScreenOffValuesMaximum { get; }
    int SleepValuesMaximum { get; }
    int HibernateValuesMaximum { get; }
}
