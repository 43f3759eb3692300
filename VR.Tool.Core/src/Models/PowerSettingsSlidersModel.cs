/*
 * Presents the same three power timeouts as integer slider positions, each a key into a dictionary
 * that maps 0..n−1 to an allowed duration. RefreshAsync reads the device, rebuilds the three
 * dictionaries, then maps the current times to positions through AssignPowerSettings. Device
 * pushes call AssignPowerSettings against the dictionaries from the last refresh. Slider setters
 * keep screen off ≤ sleep ≤ hibernate by moving neighbouring sliders, and UpdateAsync turns
 * positions back into durations and writes them.
 */
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels;

namespace VR.Tool.Core.Models;

public sealed class PowerSettingsSlidersModel(IDevice device, ILogger<PowerSettingsSlidersModel> logger)
    : PowerSettingsModelBase(device), IPowerSettingsSlidersModel
{
    private readonly ILogger<PowerSettingsSlidersModel> _logger = logger;

    private int? _screenOffSliderValue;
    private int? _sleepSliderValue;
    private int? _hibernateSliderValue;
    private Dictionary<int, TimeSpan> _screenOffSupportedValues = new();
    private Dictionary<int, TimeSpan> _sleepSupportedValues = new();
    private Dictionary<int, TimeSpan> _hibernateSupportedValues = new();

    public int? ScreenOffSliderValue
    {
        get => _screenOffSliderValue;
        set
        {
            // The comparisons use durations from the private getters rather than indexes, because
            // each dictionary is built from its own array and the same index can mean different
            // durations. The matching sleep entry must be unique, or Single throws.
            SetProperty(ref _screenOffSliderValue, value);

            if (ScreenOffTime > SleepTime)
            {
                SleepSliderValue = SleepSupportedValues.Single(c => c.Value == ScreenOffTime).Key;
            }
        }
    }

    public int? SleepSliderValue
    {
        get => _sleepSliderValue;
        set
        {
            // Raises hibernate and lowers screen off to the new sleep duration, each time by
            // finding that duration's key in the neighbour's dictionary.
            SetProperty(ref _sleepSliderValue, value);

            if (SleepTime > HibernateTime)
            {
                HibernateSliderValue = HibernateSupportedValues.Single(c => c.Value == SleepTime).Key;
            }

            if (SleepTime < ScreenOffTime)
            {
                ScreenOffSliderValue = ScreenOffSupportedValues.Single(c => c.Value == SleepTime).Key;
            }
        }
    }

    public int? HibernateSliderValue
    {
        get => _hibernateSliderValue;
        set
        {
            // A shorter hibernate pulls sleep down, which may then pull screen off down.
            SetProperty(ref _hibernateSliderValue, value);

            if (HibernateTime < SleepTime)
            {
                SleepSliderValue = SleepSupportedValues.Single(c => c.Value == HibernateTime).Key;
            }
        }
    }

    public Dictionary<int, TimeSpan> ScreenOffSupportedValues => _screenOffSupportedValues;
    public Dictionary<int, TimeSpan> SleepSupportedValues => _sleepSupportedValues;
    public Dictionary<int, TimeSpan> HibernateSupportedValues => _hibernateSupportedValues;

    /// <summary>
    /// LastOrDefault yields the key of the last entry enumerated, or 0 when the dictionary is
    /// empty.
    /// </summary>
    public int ScreenOffValuesMaximum => ScreenOffSupportedValues.LastOrDefault().Key;
    public int SleepValuesMaximum => SleepSupportedValues.LastOrDefault().Key;
    public int HibernateValuesMaximum => HibernateSupportedValues.LastOrDefault().Key;

    /// <summary>
    /// Translates the slider position to its duration. The position must be set, and the indexer
    /// throws KeyNotFoundException if the key is absent.
    /// </summary>
    private TimeSpan ScreenOffTime
    {
        get
        {
            Guard.IsNotNullInContext(_screenOffSliderValue, nameof(_screenOffSliderValue));
            return ScreenOffSupportedValues[_screenOffSliderValue.Value];
        }
    }

    private TimeSpan SleepTime
    {
        get
        {
            Guard.IsNotNullInContext(_sleepSliderValue, nameof(_sleepSliderValue));
            return SleepSupportedValues[_sleepSliderValue.Value];
        }
    }

    private TimeSpan HibernateTime
    {
        get
        {
            Guard.IsNotNullInContext(_hibernateSliderValue, nameof(_hibernateSliderValue));
            return HibernateSupportedValues[_hibernateSliderValue.Value];
        }
    }

    public override async Task UpdateAsync()
    {
        if (!Device.IsOpened)
        {
            Clear();
            return;
        }

        try
        {
            // Positions are turned back into durations here, inside the try, so a missing position
            // or key is handled by the catch below in the same way as a device error.
            var newPowerSettings = new PowerSettings(ScreenOffTime, SleepTime, HibernateTime);

            await Device.SetScreensaverValuesAsync(newPowerSettings);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to update power settings");
            // Re-reading restores the positions to what the device holds; an error from this read
            // is not caught here.
            AssignPowerSettings(await Device.GetScreensaverValuesAsync());
        }
    }

    public override async Task RefreshAsync()
    {
        if (Device.IsOpened)
        {
            try
            {
                var powerSettings = await Device.GetScreensaverValuesAsync();

                // The dictionaries are cleared and refilled in place, so the three
                // supported-values properties keep returning the same instances. Bindings learn of
                // the new ranges through the maximum notifications in AssignPowerSettings.
                _screenOffSupportedValues.Clear();
                _sleepSupportedValues.Clear();
                _hibernateSupportedValues.Clear();

                for (int i = 0; i < powerSettings.LimitedScreenOffSupportedValues.Length; i++)
                {
                    // When IsDorranix is true, the screen-off list stops at the first value over 5
                    // minutes. For example, 1, 2, 5, 10 and 15 min become keys 0, 1 and 2, with a
                    // maximum of 2.
                    if (Device.IsDorranix && powerSettings.LimitedScreenOffSupportedValues[i] > TimeSpan.FromMinutes(5))
                    {
                        break;
                    }

                    _screenOffSupportedValues.Add(i, powerSettings.LimitedScreenOffSupportedValues[i]);
                }
                
                for (int i = 0; i < powerSettings.LimitedSleepSupportedValues.Length; i++)
                {
                    _sleepSupportedValues.Add(i, powerSettings.LimitedSleepSupportedValues[i]);
                }

                for (int i = 0; i < powerSettings.LimitedHibernateSupportedValues.Length; i++)
                {
                    _hibernateSupportedValues.Add(i, powerSettings.LimitedHibernateSupportedValues[i]);
                }

                AssignPowerSettings(powerSettings);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to get or assign power settings");
            }
        }
        else
        {
            Clear();
        }
    }

    protected override void AssignPowerSettings(PowerSettings powerSettings)
    {
        // Backing fields are written directly so the setters' adjustments do not run.
        // SingleOrDefault gives key 0 when the device value is missing, so a 10-minute screen off
        // after the Dorranix cut lands on position 0.
        _screenOffSliderValue = ScreenOffSupportedValues.SingleOrDefault(value => value.Value == powerSettings.ScreenOff).Key;
        _sleepSliderValue = SleepSupportedValues.SingleOrDefault(value => value.Value == powerSettings.Sleep).Key;
        _hibernateSliderValue = HibernateSupportedValues.SingleOrDefault(value => value.Value == powerSettings.Hibernate).Key;

        OnPropertyChanged(nameof(ScreenOffValuesMaximum));
        OnPropertyChanged(nameof(SleepValuesMaximum));
        OnPropertyChanged(nameof(HibernateValuesMaximum));

        OnPropertyChanged(nameof(ScreenOffSliderValue));
        OnPropertyChanged(nameof(SleepSliderValue));
        OnPropertyChanged(nameof(HibernateSliderValue));

        base.AssignPowerSettings(powerSettings);
    }

    protected override void Clear()
    {
        _screenOffSupportedValues.Clear();
        _sleepSupportedValues.Clear();
        _hibernateSupportedValues.Clear();

        // Fields are nulled directly, because the setters would read positions through the private
        // getters, whose checks need non-null values.
        _screenOffSliderValue = null;
        _sleepSliderValue = null;
        _hibernateSliderValue = null;

        OnPropertyChanged(nameof(ScreenOffValuesMaximum));
        OnPropertyChanged(nameof(SleepValuesMaximum));
        OnPropertyChanged(nameof(HibernateValuesMaximum));

        OnPropertyChanged(nameof(ScreenOffSliderValue));
        OnPropertyChanged(nameof(SleepSliderValue));
        OnPropertyChanged(nameof(HibernateSliderValue));
    }
}
