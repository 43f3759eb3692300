/*
 * Edits the left and right LCD backlight PWM pulse length and lead, and charts the resulting
 * timing for each panel. Values come from the device's LCD brightness response on
 * PopulateChartsAsync and whenever the device opens, and are cleared when it closes. Each update
 * command writes one side's values, reads back what the device now reports and redraws both
 * charts. UpdateChart turns a panel's frame time, brightness and the two settings into on and off
 * edge times within one frame.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.WpfApp.ViewModels.Charts;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class LcdBacklightPwmSettingsViewModel : ViewModelBase
{
    private readonly ILogger<LcdBacklightPwmSettingsViewModel> _logger;
    private readonly IDevice _device;
    private double? _leftPulseLength;
    private double? _rightPulseLength;
    private double? _leftPulseLead;
    private double? _rightPulseLead;

    public LcdBacklightPwmSettingsViewModel(
        IDevice device,
        ILogger<LcdBacklightPwmSettingsViewModel> logger)
    {
        _device = device;
        _logger = logger;

        UpdateLeftLcdSettingsCommand = new RelayCommand(async _ => await OnUpdateLeftLcdSettingsAsync());

        UpdateRightLcdSettingsCommand = new RelayCommand(async _ => await OnUpdateRightLcdSettingsAsync());

        // Subscribed through WeakEventManager so that the device's event does not keep this view
        // model alive.
        WeakEventManager<IDevice, EventArgs>.AddHandler(_device, nameof(IDevice.OpenedStateChanged), Device_OpenedStateChangedAsync);
    }

    internal LcdBacklightPwmSettingsViewModel()
    {
        _device = null!;
        _logger = null!;
        UpdateLeftLcdSettingsCommand = null!;
        UpdateRightLcdSettingsCommand = null!;
    }

    public LcdBacklightPwmChartViewModel LeftChartViewModel { get; } = new();

    public LcdBacklightPwmChartViewModel RightChartViewModel { get; } = new();

    public bool IsDeviceOpened => _device.IsOpened;

    public double? LeftPulseLength
    {
        get => _leftPulseLength;
        set => SetProperty(ref _leftPulseLength, value);
    }

    public double? LeftPulseLead
    {
        get => _leftPulseLead;
        set => SetProperty(ref _leftPulseLead, value);
    }

    public double? RightPulseLength
    {
        get => _rightPulseLength;
        set => SetProperty(ref _rightPulseLength, value);
    }

    public double? RightPulseLead
    {
        get => _rightPulseLead;
        set => SetProperty(ref _rightPulseLead, value);
    }

    public ICommand UpdateLeftLcdSettingsCommand { get; init; }

    public ICommand UpdateRightLcdSettingsCommand { get; init; }

    /// <summary>
    /// Loads the values before drawing, because UpdateCharts passes all four settings through
    /// Guard.IsNotNullInContext.
    /// </summary>
    public async Task PopulateChartsAsync()
    {
        await LoadValuesFromDeviceAsync();
        UpdateCharts();
    }

    public void UpdateCharts()
    {
        var leftFrametime = ExtractFrametimeFromMode(Guard.IsNotNullInContext(_device.LeftPanelMode.Value));
        var rightFrametime = ExtractFrametimeFromMode(Guard.IsNotNullInContext(_device.RightPanelMode.Value));
        UpdateChart(LeftChartViewModel, leftFrametime, Guard.IsNotNullInContext(_device.LeftPanelMaxPulseLength.Value), Guard.IsNotNullInContext(LeftPulseLength), Guard.IsNotNullInContext(LeftPulseLead));
        UpdateChart(RightChartViewModel, rightFrametime, Guard.IsNotNullInContext(_device.RightPanelMaxPulseLength.Value), Guard.IsNotNullInContext(RightPulseLength), Guard.IsNotNullInContext(RightPulseLead));
    }

    private async Task OnUpdateLeftLcdSettingsAsync()
    {
        // After the write, both settings are read back from the device, so the fields show what it
        // reports rather than what was typed.
        await _device.UpdateLeftLcdBrightnessSettingsAsync(new() { PulseLengthPct = LeftPulseLength, PulseLeadPct = LeftPulseLead });
        var response = await _device.GetLcdBrightnessResponseAsync();
        LeftPulseLength = response.SettingsLe?.PulseLengthPct;
        LeftPulseLead = response.SettingsLe?.PulseLeadPct;
        UpdateCharts();
    }

    private async Task OnUpdateRightLcdSettingsAsync()
    {
        await _device.UpdateRightLcdBrightnessSettingsAsync(new() { PulseLengthPct = RightPulseLength, PulseLeadPct = RightPulseLead });
        var response = await _device.GetLcdBrightnessResponseAsync();
        RightPulseLength = response.SettingsRe?.PulseLengthPct;
        RightPulseLead = response.SettingsRe?.PulseLeadPct;
        UpdateCharts();
    }

    private int ExtractFrametimeFromMode(string mode)
    {
        var splittedMode = mode.Split('@');
        if (splittedMode.Length == 2)
        {
            try
            {
                double refreshRate = double.Parse(splittedMode[1], System.Globalization.CultureInfo.InvariantCulture);
                return (int)(1000000.0 / refreshRate);
            }
            catch (Exception e)
            {
                _logger.LogWarning(e, "Error in extracting frametime from panel mode.");
            }
        }

        return 16666; // Fallback for 60Hz
    }

    private void UpdateChart(LcdBacklightPwmChartViewModel viewModel, int frametime, double maxPulseLength, double pulseLengthPercent, double pulseLeadPercent)
    {
        // Frames longer than 21000 µs (refresh below about 47.6 Hz) count as full frames, which
        // halve the pulse and chart the edges of both panels.
        bool isFullFrame = frametime > 21000;

        // Calculate actual time values
        pulseLengthPercent = pulseLengthPercent * _device.LcdBrightness.Value / 100.0;
        // Brightness scales the setting, then the panel maximum caps it. Example at 90 Hz: a
        // setting of 0.3 at brightness 50 gives 0.15, which is under a 0.5 cap, and 11111 × 0.15 =
        // 1666 µs, which is below the 4000 cap.
        pulseLengthPercent = pulseLengthPercent > maxPulseLength ? maxPulseLength : pulseLengthPercent;
        pulseLengthPercent = isFullFrame ? pulseLengthPercent / 2.0 : pulseLengthPercent;
        int pulseLength = (int)(frametime * pulseLengthPercent);
        pulseLength = pulseLength > 4000 ? 4000 : pulseLength;
        // The lead starts 900 before the pulse end (0 for pulses shorter than 900), adds the lead
        // setting times the frame and wraps into the frame. Results within 50 of either frame end
        // become 50. Continuing the example: 766 + 1111 (lead 0.1) = 1877.
        int pulseLead = (int)((pulseLength < 900 ? 0 : pulseLength - 900) + (frametime * pulseLeadPercent)) % frametime;
        pulseLead = pulseLead >= 50 && pulseLead <= frametime - 50 ? pulseLead : 50;

        // The right edge turns off pulseLead before the frame end and on pulseLength later, and
        // the left pair is shifted by half a frame. Continuing: right off 9234, right on 10900;
        // left off (9234 + 5555) % 11111 = 3678, left on 5344.
        int offTimeR = frametime - pulseLead < 50 ? 50 : frametime - pulseLead;
        int onTimeR = offTimeR + pulseLength;

        int offTimeL = (offTimeR + (frametime / 2)) % frametime;
        int onTimeL = offTimeL + pulseLength;

        // Times past half a frame move back by one frame so the chart centres on zero: the right
        // pair becomes -1877 and -211, and the left pair stays as it is.
        offTimeR = offTimeR > frametime / 2 ? offTimeR - frametime : offTimeR;
        onTimeR = onTimeR > frametime / 2 ? onTimeR - frametime : onTimeR;
        offTimeL = offTimeL > frametime / 2 ? offTimeL - frametime : offTimeL;
        onTimeL = onTimeL > frametime / 2 ? onTimeL - frametime : onTimeL;

        // Only full frames chart the edges of both panels; otherwise the sorted list holds just
        // the right pair, although all four times are still passed on.
        int[] transitions = isFullFrame ? [offTimeR, onTimeR, offTimeL, onTimeL] : [offTimeR, onTimeR];
        Array.Sort(transitions);

        viewModel.UpdatePwmSerie(transitions, offTimeR, onTimeR, offTimeL, onTimeL, frametime, isFullFrame);
        viewModel.UpdateTeSerie(frametime);
    }

    private async Task LoadValuesFromDeviceAsync()
    {
        var response = await _device.GetLcdBrightnessResponseAsync();
        LeftPulseLength = response.SettingsLe?.PulseLengthPct;
        LeftPulseLead = response.SettingsLe?.PulseLeadPct;
        RightPulseLength = response.SettingsRe?.PulseLengthPct;
        RightPulseLead = response.SettingsRe?.PulseLeadPct;
    }

    /// <summary>
    /// On close, all four settings become null until the next open reloads them from the device.
    /// </summary>
    private async void Device_OpenedStateChangedAsync(object? sender, EventArgs e)
    {
        if (_device.IsOpened)
        {
            await LoadValuesFromDeviceAsync();
        }
        else
        {
            LeftPulseLength = null;
            LeftPulseLead = null;
            RightPulseLength = null;
            RightPulseLead = null;
        }
    }
}
