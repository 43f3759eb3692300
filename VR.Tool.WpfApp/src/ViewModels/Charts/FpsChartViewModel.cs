/*
 * Keeps a rolling history of frame-rate values and exposes it, with axis and series settings, to a
 * LiveCharts cartesian chart. The constructor seeds 100 zero points. Each assignment to Fps stores
 * the value and then shifts the history by one point, so the chart scrolls. Both axes hide labels
 * and separator lines, so only the filled step area is drawn.
 */
using System.Collections.ObjectModel;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;
using Selvelix.WPF.Utils.ViewModels;
using SkiaSharp;

namespace VR.Tool.WpfApp.ViewModels.Charts;

public class FpsChartViewModel : ViewModelBase
{
    /// <summary>
    /// Holds 100 values, oldest first; the series uses this same instance, so each change reaches
    /// the chart through collection notifications.
    /// </summary>
    private readonly ObservableCollection<double> _fpsChartValues;
    private double _fps;

    public FpsChartViewModel()
    {
        _fpsChartValues = new ObservableCollection<double>(Enumerable.Repeat(0.0, 100));
        
        XAxes = new ICartesianAxis[]
        {
            new Axis
            {
                Name = string.Empty, Labeler = value => string.Empty, SeparatorsPaint = null, ShowSeparatorLines = false, Padding = new LiveChartsCore.Drawing.Padding(0)
            }
        };
        YAxes = new ICartesianAxis[]
        {
            new Axis
            {
                // MinLimit 0 pins the bottom at zero, while a null MaxLimit lets the top scale to
                // the largest value shown.
                Name = string.Empty, Labeler = value => string.Empty, SeparatorsPaint = null, ShowSeparatorLines = false, MinLimit = 0, MaxLimit = null, Padding = new LiveChartsCore.Drawing.Padding(0)
            }
        };
        Series = new ISeries[]
        {
            new StackedStepAreaSeries<double>
            {
                Fill = new SolidColorPaint(SKColor.Parse("5fb8c6")), DataPadding = new LvcPoint(0, 0), Values = _fpsChartValues
            }
        };
    }

    public ISeries[] Series { get; }

    public double Fps
    {
        get => _fps;
        set
        {
            SetProperty(ref _fps, value);
            // Runs even when SetProperty sees no change, so a repeated value still adds a new
            // point.
            UpdateFpsChart();
        }
    }

    public DrawMarginFrame DrawMarginFrame => new DrawMarginFrame
    {
        Fill = new SolidColorPaint(SKColor.Parse("00000000")),
    };

    public ICartesianAxis[] XAxes { get; }

    public ICartesianAxis[] YAxes { get; }

    private void UpdateFpsChart()
    {
        // Removing before adding keeps the count at 100; after 100 updates none of the seeded
        // zeros remain.
        _fpsChartValues.RemoveAt(0);
        _fpsChartValues.Add(Fps);
    }
}
