/*
 * Keeps the device's three power timeouts (screen off, sleep and hibernate) as nullable durations,
 * each picked from a list of allowed values that the device supplies. Setting one timeout moves
 * the others so that screen off ≤ sleep ≤ hibernate holds whenever both compared values are set.
 * RefreshAsync and device pushes fill the lists and the times through AssignPowerSettings.
 * UpdateAsync writes the current three times back to the device, and a closed device empties
 * everything through Clear.
 */
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels;

namespace VR.Tool.Core.Models;

public sealed class PowerSettingsModel(IDevice device, ILogger<PowerSettingsModel> logger) : PowerSettingsModelBase(device), IPowerSettingsModel
{
    private readonly ILogger<PowerSettingsModel> _logger = logger;
    
    private TimeSpan? _screenOffTime;
    private TimeSpan? _sleepTime;
    private TimeSpan? _hibernateTime;
    private TimeSpan[] _screenOffSupportedValues = [];
    private TimeSpan[] _sleepSupportedValues = [];
    private TimeSpan[] _hibernateSupportedValues = [];

    public TimeSpan? ScreenOffTime
    {
        get => _screenOffTime;
        set
        {
            // If the new screen-off time exceeds sleep, sleep is raised to the same duration,
            // which must appear exactly once in SleepSupportedValues or Single throws. That raise
            // can go on to hibernate: with sleep 15 min and hibernate 20 min, setting screen off
            // to 30 min makes sleep 30 and then hibernate 30. A null on either side makes the
            // comparison false, so nothing moves.
            SetProperty(ref _screenOffTime, value);

            if (ScreenOffTime > SleepTime)
            {
                SleepTime = SleepSupportedValues.Single(d => d == ScreenOffTime);
            }
        }
    }

    public TimeSpan? SleepTime
    {
        get => _sleepTime;
        set
        {
            // Pushes hibernate up and screen off down to the new sleep value. For example, with
            // screen off at 10 min, setting sleep to 5 min makes screen off 5, and that setter
            // then stops because 5 is not greater than 5.
            SetProperty(ref _sleepTime, value);

            if (SleepTime > HibernateTime)
            {
                HibernateTime = HibernateSupportedValues.Single(d => d == SleepTime);
            }

            if (SleepTime < ScreenOffTime)
            {
                ScreenOffTime = ScreenOffSupportedValues.Single(d => d == SleepTime);
            }
        }
    }

    public TimeSpan? HibernateTime
    {
        get => _hibernateTime;
        set
        {
            // A hibernate time shorter than sleep pulls sleep down to it, which may in turn pull
            // screen off down.
            SetProperty(ref _hibernateTime, value);

            if (HibernateTime < SleepTime)
            {
                SleepTime = SleepSupportedValues.Single(d => d == HibernateTime);
            }
        }
    }

    public TimeSpan[] ScreenOffSupportedValues
    {
        get => _screenOffSupportedValues;
        private set => SetProperty(ref _screenOffSupportedValues, value);
    }
    public TimeSpan[] SleepSupportedValues
    {
        get => _sleepSupportedValues;
        private set => SetProperty(ref _sleepSupportedValues, value);
    }

    public TimeSpan[] HibernateSupportedValues
    {
        get => _hibernateSupportedValues;
        private set => SetProperty(ref _hibernateSupportedValues, value);
    }
    
    public override async Task UpdateAsync()
    {
        if (!Device.IsOpened)
        {
            Clear();
            return;
        }

        // The Value reads below need all three times to be set. These guards run outside the try,
        // so their outcome is not handled by its catch.
        Guard.IsNotNullInContext(ScreenOffTime, nameof(ScreenOffTime));
        Guard.IsNotNullInContext(SleepTime, nameof(SleepTime));
        Guard.IsNotNullInContext(HibernateTime, nameof(HibernateTime));
        
        try
        {
            var newPowerSettings = new PowerSettings(ScreenOffTime.Value, SleepTime.Value, HibernateTime.Value);

            await Device.SetScreensaverValuesAsync(newPowerSettings);
        }
        catch (Exception e)
        {
            // Re-reading after a failed write makes the model show what the device actually holds;
            // an exception from this re-read is not caught here.
            _logger.LogError(e, "Failed to update power settings");
            AssignPowerSettings(await Device.GetScreensaverValuesAsync());
        }
    }

    public override async Task RefreshAsync()
    {
        if (Device.IsOpened)
        {
            try
            {
                AssignPowerSettings(await Device.GetScreensaverValuesAsync());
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
        ScreenOffSupportedValues = powerSettings.ScreenOffSupportedValues;
        SleepSupportedValues = powerSettings.SleepSupportedValues;
        HibernateSupportedValues = powerSettings.HibernateSupportedValues;

        // PowerSettingsChanged is raised here, before the three times below are replaced.
        base.AssignPowerSettings(powerSettings);

        // Nulling sleep and hibernate first makes the setters' comparisons false, so old values
        // cannot drag the new ones. For example, an old sleep of 15 min and a new screen off of 20
        // min would otherwise force sleep to 20 before the device's sleep of 25 is applied.
        _sleepTime = null;
        _hibernateTime = null;
        ScreenOffTime = ScreenOffSupportedValues.Single(value => value == powerSettings.ScreenOff);
        SleepTime = SleepSupportedValues.Single(value => value == powerSettings.Sleep);
        HibernateTime = HibernateSupportedValues.Single(value => value == powerSettings.Hibernate);
    }

    protected override void Clear()
    {
        ScreenOffSupportedValues = [];
        SleepSupportedValues = [];
        HibernateSupportedValues = [];
        
        // The lists are already empty here; null makes each setter's comparison false, so no
        // Single lookup runs against an empty list.
        ScreenOffTime = null;
        SleepTime = null;
        HibernateTime = null;
    }
}
