/*
 * Builds a custom legend for temperature line series. Each Measure pass clears the outer
 * horizontal panel and rebuilds one entry per series shown at the legend, with a swatch in the
 * series color and a label holding the name and last sample value. Draw places that panel at the
 * position the chart reports and adds it as a visual. Draw shows whatever entries the most recent
 * Measure built. Clicking an entry toggles its series' visibility.
 */
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel.Events;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.VisualElements;
using LiveChartsCore.Themes;
using LiveChartsCore.VisualElements;
using SkiaSharp;
using VR.Tool.Device.Models;

namespace VR.Tool.WpfApp.UserControls.Charts.Legends;

public class TemperatureChartLegend : IChartLegend
{
    /// <summary>
    /// The swatch fill and the label font both use this value plus one as their ZIndex.
    /// </summary>
    private static readonly int _szIndex = 10050;
    private readonly StackPanel<RoundedRectangleGeometry, SkiaSharpDrawingContext> _stackPanel;
    private readonly SolidColorPaint _fontPaint;

    public void Draw(Chart chart)
    {
        var location = chart.GetLegendPosition();

        _stackPanel.X = location.X;
        _stackPanel.Y = location.Y;

        chart.AddVisual(_stackPanel);

        // The panel is added first and then removed when the legend is hidden, so a hidden legend
        // leaves no visual on the chart.
        if (chart.LegendPosition == LegendPosition.Hidden)
            chart.RemoveVisual(_stackPanel);
    }

    public void Hide(Chart chart)
    {
        chart.RemoveVisual(_stackPanel);
    }

    public LvcSize Measure(Chart chart)
    {
        _stackPanel.Orientation = ContainerOrientation.Horizontal;
        _stackPanel.MaxWidth = double.MaxValue;
        _stackPanel.MaxHeight = chart.ControlSize.Height;

        // ToArray copies the children so they can be removed while looping, and removing each one
        // from the chart keeps stale entries from lingering.
        foreach (var child in _stackPanel.Children.ToArray())
        {
            _ = _stackPanel.Children.Remove(child);
            chart.RemoveVisual(child);
        }

        Theme theme = LiveChartsCore.LiveCharts.DefaultSettings.GetTheme();

        foreach (var series in chart.Series
            .Where(x => x.IsVisibleAtLegend))
        {
            // Every series visible at the legend must be a LineSeries of Sample with a
            // SolidColorPaint stroke, or these casts throw.
            var s = (LineSeries<Sample>)series;
            var skColor = ((SolidColorPaint)s.Stroke!).Color;
            // Null or empty Values give NaN, and the "0" format rounds, so a last value of 36.6
            // with tag "°C" shows "(37°C)".
            var lastValue = s.Values?.LastOrDefault()?.Value ?? double.NaN;

            var stackPanel = new StackPanel<RectangleGeometry, SkiaSharpDrawingContext>
            {
                Padding = new Padding(12, 6),
                VerticalAlignment = Align.End,
                HorizontalAlignment = Align.End,
                Children =
                {
                    new SVGVisual{
                                   Path = SKPath.ParseSvgPathData(SVGPoints.Square),
                                   Width = 25,
                                   Height = 1,
                                   ClippingMode = ClipMode.None,
                                   Fill = new SolidColorPaint(skColor) { ZIndex = _szIndex + 1 }
                    },
                    new LabelVisual
                    {
                        Text = $"{series.Name} ({lastValue:0}{s.Tag})",
                        Paint = _fontPaint,
                        TextSize = 14,
                        ClippingMode = ClipMode.None,
                        Padding = new Padding(8, 0, 0, 0),
                        VerticalAlignment = Align.Start,
                        HorizontalAlignment = Align.Start
                    },
                }
            };

            // Entries are rebuilt on every Measure, so each new panel gets its own handler for its
            // series.
            stackPanel.PointerDown += GetPointerDownHandler(series);

            _stackPanel.Children.Add(stackPanel);
        }

        return _stackPanel.Measure(chart);
    }

    private static VisualElementHandler GetPointerDownHandler(ISeries series)
    {
        return (visual, args) =>
        {
            // The entry stays listed after hiding, because the rebuild filters on
            // IsVisibleAtLegend, not IsVisible.
            series.IsVisible = !series.IsVisible;
        };
    }

    public TemperatureChartLegend()
    {
        _stackPanel = new StackPanel<RoundedRectangleGeometry, SkiaSharpDrawingContext>();
        _fontPaint = new SolidColorPaint(new SKColor(255, 255, 255))
        {
            ZIndex = _szIndex + 1
        };
    }
}
