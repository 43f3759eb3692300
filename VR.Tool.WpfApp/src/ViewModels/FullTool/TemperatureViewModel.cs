/*
 * Shows a device's temperature and fan-speed history as a chart and keeps it updated while logging
 * runs. Starting first loads the stored log. It then builds one line series per named sensor or
 * fan, thinning any series of 500 or more samples to about 500 points. A background task then
 * reads current values every second and appends them. _loggedValues keeps each name's full
 * time-sorted history, and _plotValues keeps the collection the chart is bound to. A live sample
 * is only added if PlotSeries already created its name. Stopping cancels the shared token and
 * awaits the task.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LiveChartsCore;
using LiveChartsCore.Defaults;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Painting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using SkiaSharp;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.WpfApp.Views.FullTool;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class TemperatureViewModel : ViewModelBase
{

    /// <summary>
    /// These are nullable because the designer constructor sets them to null; every other method
    /// dereferences them with !, so it expects the injecting constructor to have run.
    /// </summary>
    private readonly ILogger<TemperatureViewModel>? _logger;
    private readonly IDevice? _device;
    private readonly IServiceProvider? _serviceProvider;
    private readonly IContext? _context;

    /// <summary>
    /// This is replaced on each start; the refresh task reads its token once when it begins.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// This starts as a completed task so that the first StartLogging passes its IsCompleted check.
    /// </summary>
    private Task _dataReadingTask;
    /// <summary>
    /// Each value is keyed by series name and bound to the chart; it may hold resampled points
    /// followed by raw live points.
    /// </summary>
    private Dictionary<string, ObservableCollection<Sample>> _plotValues;
    /// <summary>
    /// Each value is the full history per series name, sorted by time, and is the input for
    /// Resample and GetTargetedPeriod.
    /// </summary>
    private Dictionary<string, List<Sample>> _loggedValues;
        
    /// <summary>
    /// Only for data context in constructor for designer.
    /// </summary>
    public TemperatureViewModel()
    {
        _cancellationTokenSource = new CancellationTokenSource();
        _dataReadingTask = Task.CompletedTask;
        _plotValues = new Dictionary<string, ObservableCollection<Sample>>();
        _loggedValues = new Dictionary<string, List<Sample>>();
        Sections = new RectangularSection[]
        {
            new()
            {
                Fill = new SolidColorPaint(new SKColor(39, 47, 53))
            }
        };
            
        _logger = null;
        _device = null;
        _context = null;
        _serviceProvider = null;
            
        // These are placeholders for the designer, which never runs the commands.
        ResetZoomCommand = null!;
        ClearTemperatureLogCommand = null!;
        OpenEventLogCommand = null!;
        OpenEventLogCommand = null!;
        StartLoggingCommand = null!;
        StopLoggingCommand = null!;

        Series = new ObservableCollection<ISeries>();
        XAxes = Array.Empty<ICartesianAxis>();
        YAxes = Array.Empty<ICartesianAxis>();
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public TemperatureViewModel(ILogger<TemperatureViewModel> logger, IDevice device, IContext context, IServiceProvider serviceProvider) : this()
    {
        _logger = logger;
        _device = device;
        _context = context;
        _serviceProvider = serviceProvider;

        ResetZoomCommand = new RelayCommand(x => ResetZoom());
        ClearTemperatureLogCommand = new RelayCommand(x => ClearTemperatureLog());
        OpenEventLogCommand = new RelayCommand(x => OpenEventLog());
        StartLoggingCommand = new RelayCommand(x => StartLogging());
        // Exceptions from the awaited stop are caught and logged inside StopLoggingAsync.
        StopLoggingCommand = new RelayCommand(async x => await StopLoggingAsync());

        Series = new ObservableCollection<ISeries>();

        // The X values are DateTime ticks (see the Mapping in PlotSeries), with a one-minute unit
        // step and labels such as day.month.year time.
        XAxes = new[]
        {
            new DateTimeAxis(TimeSpan.FromMinutes(1), date => date.ToString("dd.MM.yy HH:mm:ss"))
            {
                Name = TranslationManager.Instance.Translate("FullTool_Temperature_Time"),
                LabelsPaint = FontPaint,
                NamePaint = FontPaint,
                SeparatorsPaint = AxesLinesPaint,
                SubseparatorsPaint = AxesSubLinesPaint
            }
        };
        // Index 0 is the temperature axis and index 1 the fan-speed axis on the far side;
        // PlotSeries passes that index as ScalesYAt.
        YAxes = new ICartesianAxis[]
        {
            new Axis
            {
                Name = TranslationManager.Instance.Translate("FullTool_Temperature_Temperature"),
                LabelsPaint = FontPaint,
                NamePaint = FontPaint,
                SeparatorsPaint = AxesLinesPaint,
                SubseparatorsPaint = AxesSubLinesPaint,
                MinLimit = 0,
                MaxLimit = 100
            },
            new Axis
            {
                Name = TranslationManager.Instance.Translate("FullTool_Temperature_FanSpeed"),
                LabelsPaint = FontPaint,
                NamePaint = FontPaint,
                SeparatorsPaint = AxesLinesPaint,
                SubseparatorsPaint = AxesSubLinesPaint,
                MinLimit = 0,
                MaxLimit = 100,
                Position = LiveChartsCore.Measure.AxisPosition.End
            }
        };
        YAxes[1].SharedWith = new[] { YAxes[0] };
    }

    /// <summary>
    /// Reset zoom command.
    /// </summary>
    public ICommand ResetZoomCommand { get; }

    /// <summary>
    /// Clear temperature log command.
    /// </summary>
    public ICommand ClearTemperatureLogCommand { get; }
        
    /// <summary>
    /// Open event log command.
    /// </summary>
    public ICommand OpenEventLogCommand { get; }

    /// <summary>
    /// Start logging command.
    /// </summary>
    public ICommand StartLoggingCommand { get; }

    /// <summary>
    /// Stop logging command.
    /// </summary>
    public ICommand StopLoggingCommand { get; }

    /// <summary>
    /// All series
    /// </summary>
    public ObservableCollection<ISeries> Series { get; }

    /// <summary>
    /// Draw margin frame.
    /// </summary>
    public DrawMarginFrame DrawMarginFrame => new()
    {
        Fill = new SolidColorPaint(new SKColor(14, 16, 18))
    };

    /// <summary>
    /// Font paint.
    /// </summary>
    public SolidColorPaint FontPaint => new(new SKColor(255, 255, 255));

    /// <summary>
    /// Axes lines paint.
    /// </summary>
    public SolidColorPaint AxesLinesPaint => new(new SKColor(34, 36, 38));

    /// <summary>
    /// Axes sub-lines paint.
    /// </summary>
    public SolidColorPaint AxesSubLinesPaint => new(new SKColor(24, 26, 28));

    /// <summary>
    /// X axes.
    /// </summary>
    public ICartesianAxis[] XAxes { get; }

    /// <summary>
    /// Y axes.
    /// </summary>
    public ICartesianAxis[] YAxes { get; }

    /// <summary>
    /// Sections for adaptien change.
    /// </summary>
    public RectangularSection[] Sections { get; }

    /// <summary>
    /// Reset zoom.
    /// </summary>
    private void ResetZoom()
    {
        // Null limits let the chart fit the X range to the data again; the Y axes keep their fixed
        // 0–100 range.
        XAxes[0].MaxLimit = null;
        XAxes[0].MinLimit = null;
    }

    /// <summary>
    /// Clear temperature log.
    /// </summary>
    private void ClearTemperatureLog()
    {
        // Only the chart collections are emptied afterwards; the full history in _loggedValues is
        // left as it is.
        _device!.ClearTemperatureLog();


        foreach (var val in _plotValues)
        {
            val.Value.Clear();
        }
    }

    /// <summary>
    /// Open event log.
    /// </summary>
    private void OpenEventLog()
    {
        var events = _device!.GetTemperatureEvents();
        var ranges = _device.GetTemperatureStatistics();

        // The dialog is owned by the main window, and ShowDialog blocks until it closes.
        var temperatureEventVm = new EventLogViewModel(events, ranges);
        var temperatureEventsView = new EventLogView()
        {
            Owner = _serviceProvider!.GetRequiredService<MainWindow>(),
            DataContext = temperatureEventVm
        };
        temperatureEventsView.ShowDialog();
    }

    /// <summary>
    /// Stops logging.
    /// </summary>
    private async Task StopLoggingAsync()
    {
        // Cancelling makes the Task.Delay in the loop throw, which ends it. Awaiting then surfaces
        // that cancellation, which is logged at debug level, while failures from device calls are
        // logged as errors. If logging never started, this awaits the already completed task.
        _cancellationTokenSource.Cancel();
        try
        {
            await _dataReadingTask;
        }
        catch
            (Exception ex) when (ex is TaskCanceledException || ex is OperationCanceledException)
        {
            _logger!.LogDebug(ex, "Logging task was canceled.");
        }
        catch (Exception ex)
        {
            _logger!.LogError(ex, "Logging task failed.");
        }
    }

    /// <summary>
    /// Start logging.
    /// </summary>
    private void StartLogging()
    {
        // While a loop is running, further starts are ignored, so at most one polling task exists.
        if (!_dataReadingTask.IsCompleted)
            return;

        // The stored history is plotted before polling starts, because AddSamples only accepts
        // names that this step created.
        var data = _device!.GetLoggedTemperatureData();
        PlotData(data);

        // A cancelled source cannot be reused, so a new one is made before Task.Run, letting the
        // task read the fresh token.
        _cancellationTokenSource = new CancellationTokenSource();
        _dataReadingTask = Task.Run(RefreshTemperatureTaskAsync);
    }

    /// <summary>
    /// Refresh task.
    /// </summary>
    private async Task RefreshTemperatureTaskAsync()
    {
        // The loop has no exit condition; it ends only when cancellation throws from Task.Delay or
        // when a device call throws.
        var token = _cancellationTokenSource.Token;
        while (true)
        {
            // Get data from device
            var sampleTemp = _device!.GetCurrentTemperatureData();

            AddSamples(sampleTemp.SensorsTemperature);
            AddSamples(sampleTemp.FansTemperature);

            // Wait for next iteration
            await Task.Delay(1000, token);
        }
    }

    private void PlotData(DeviceTemperatureLog measurementLog)
    {
        // Series is bound to the view, so it is changed through the context; the new series are
        // built on the calling thread and added one by one the same way.
        _context!.Invoke(() =>
        {
            Series.Clear();
            ResetZoom();
        });

        // Sensor temperatures go to Y axis 0 and fan speeds to Y axis 1.
        foreach (var serie in measurementLog.SensorsTemperatures)
        {
            PlotSeries(serie, 0);
        }

        foreach (var serie in measurementLog.FansSpeed)
        {
            PlotSeries(serie, 1);
        }
    }

    private void AddSamples(MeasurementMultiSample multiSamples)
    {
        _context!.Invoke(() =>
        {
            foreach (var sample in multiSamples.Samples)
            {
                // All values in one multi-sample share its single SampleTime.
                Sample newSample = new(multiSamples.SampleTime, sample.Value);
                // A sensor or fan key that did not come from the stored log has no series, because
                // keys are only created in PlotSeries, so its sample is skipped.
                if (!_loggedValues.TryGetValue(sample.Key, out var logged) ||
                    !_plotValues.TryGetValue(sample.Key, out var plotted))
                    continue;
                // The sample is appended raw to both lists, even when the plotted collection was
                // resampled.
                logged.Add(newSample);
                plotted.Add(newSample);
            }
        });
    }

    private void PlotSeries(MeasurementSeries series, int axes)
    {
        // Sorting matters because the resampling step and GetTargetedPeriod assume ascending
        // times; a repeated name replaces the earlier entry.
        _loggedValues[series.Name] = new(series.Measurements.OrderBy(s => s.SampleTime));
        PlotSeries(series.Name, _loggedValues[series.Name], axes);
    }

    private void PlotSeries(string name, List<Sample> series, int axes)
    {
        var samples = Resample(_loggedValues[name]);

        // The ObservableCollection copies the samples, so the logged and plotted lists stay
        // separate even when Resample returns its input unchanged.
        ObservableCollection<Sample> collection = new(samples);

        _plotValues[name] = collection;

        // GeometrySize 0 draws no point markers, LineSmoothness 0 draws straight segments, and Tag
        // holds the unit for the chosen axis.
        LineSeries<Sample> chartSeries = new()
        {
            Name = name,
            Fill = new SolidColorPaint(SKColor.Empty),
            Tag = axes == 0 ? "°C" : "%",
            GeometrySize = 0,
            LineSmoothness = 0,
            Values = collection,
            ScalesYAt = axes,
            Mapping = (sample, chartPoint) =>
                new LiveChartsCore.Kernel.Coordinate(sample.SampleTime.Ticks, sample.Value),
        };

        _context!.Invoke(() =>
        {
            Series.Add(chartSeries);
        });
    }

    private List<Sample> Resample(List<Sample> series)
    {
        // Series with fewer than 500 samples are plotted unchanged.
        if (series.Count < 500)
            return series;
            
        TimeSpan targetedPeriod = GetTargetedPeriod();
        // The step is the target period divided by the spacing of the first two samples. For
        // example, if the first logged series spans 10000 s and this one is sampled every 1 s, the
        // target is 20 s, the factor is 20, and about every 20th index is kept, giving about 500
        // points.
        double factor = targetedPeriod / (series[1].SampleTime - series[0].SampleTime);

        return Resample(series, factor);
    }

    /// <summary>
    /// Resample series data to x count.
    /// </summary>
    /// <param name="series">Target series.</param>
    /// <param name="factor">Factor.</param>
    /// <returns>Downsampled data.</returns>
    private List<Sample> Resample(List<Sample> series, double factor)
    {
        var newSamples = new List<Sample>();

        // For each prefferent value
        for (double i = 0; i < series.Count - 1; i+=factor)
        {
            // Each point interpolates between the samples at floor(i) and ceil(i) with the
            // fractional part as weight. For example, i = 2.5 gives the midpoint time and 0.5·v2 +
            // 0.5·v3. At whole i, both indices match and the sample is taken as is. Because i <
            // Count−1, ceil(i) stays in range.
            var newSampleVal = Average(
                series[(int)Math.Floor(i)].SampleTime,
                series[(int)Math.Ceiling(i)].SampleTime,
                i % 1);

            var newSampleMet = Average(
                series[(int)Math.Floor(i)].Value,
                1 - i % 1,
                series[(int)Math.Ceiling(i)].Value,
                i % 1);

            newSamples.Add(new(newSampleVal, newSampleMet));
        }

        return newSamples;
    }
        
    private TimeSpan GetTargetedPeriod()
    {
        // X nearest users are using screen with ~(1920 * 1080) 
        // so max of 500 samples in graph should be fine.
        int targetedSamples = 500;

        // The span comes from the first dictionary entry, not from the series being resampled. The
        // entry exists because this is only reached after a series of 500 or more samples was
        // stored.
        var data = _loggedValues.First().Value;

        // Length of collected data
        DateTime startOfPeriod = data.First().SampleTime;
        DateTime endOfPeriod = data.Last().SampleTime;
        TimeSpan period = endOfPeriod - startOfPeriod;

        // For example, a 10000 s span divided by 500 gives a 20 s target period.
        return period / targetedSamples;
    }

    /// <summary>
    /// Performs average between two values.
    /// </summary>
    /// <param name="val1">1. val.</param>
    /// <param name="weight1">1. val weight.</param>
    /// <param name="val2">2. val.</param>
    /// <param name="weight2">2. val weight.</param>
    /// <returns>Average value.</returns>

    private double Average(double val1, double weight1, double val2, double weight2)
    {
        // The caller passes weights 1−f and f, which sum to 1, so this is a linear interpolation.
        return (val1 * weight1) + (val2 * weight2);
    }

    private DateTime Average(DateTime val1, DateTime val2, double weight)
    {
        TimeSpan val = val2 - val1;
        // This is a linear interpolation in time; a weight of 0 returns val1 and a weight of 1
        // returns val2.
        return val1 + (val * weight);
    }
}
