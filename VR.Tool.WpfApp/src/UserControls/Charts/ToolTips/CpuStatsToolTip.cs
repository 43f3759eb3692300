/*
 * Draws a custom LiveCharts tooltip for a pie chart of CPU threads. Show reuses one lazily created
 * outer panel, clears its old content, reads the RecalculatedCpuThread stored in the hovered
 * slice's series Tag, and lays out a large percentage beside a column of localized thread details.
 * The panel is measured, placed next to the found points and added to the chart; Hide removes it
 * again. The two paints made in the constructor are shared by the background and every label.
 */
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.VisualElements;
using LiveChartsCore.VisualElements;
using Selvelix.Common;
using SkiaSharp;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.Localization;

namespace VR.Tool.WpfApp.UserControls.Charts.ToolTips;

public class CpuStatsToolTip : IChartTooltip
{
    /// <summary>
    /// White background for the outer panel; its ZIndex sits just below the font paint's, so text
    /// draws over it.
    /// </summary>
    private readonly SolidColorPaint _backgroundPaint;
    private readonly SolidColorPaint _fontPaint;
    /// <summary>
    /// Created on the first Show and reused afterwards; null until then, which Hide checks.
    /// </summary>
    private StackPanel<RoundedRectangleGeometry, SkiaSharpDrawingContext>? _stackPanel;

    public void Show(IEnumerable<ChartPoint> foundPoints, Chart chart)
    {
        _stackPanel ??= new StackPanel<RoundedRectangleGeometry, SkiaSharpDrawingContext>
        {
            Padding = new Padding(20, 20, 20, 0),
            Orientation = ContainerOrientation.Vertical,
            BackgroundPaint = _backgroundPaint
        };

        // Loops over a ToArray copy because removing from Children while enumerating it directly
        // would invalidate the enumerator; each old child is also removed from the chart.
        foreach (var child in _stackPanel.Children.ToArray())
        {
            _stackPanel.Children.Remove(child);
            chart.RemoveVisual(child);
        }

        // Only the first found point is shown; with none, the panel has just been emptied and
        // nothing new is added.
        var point = foundPoints.FirstOrDefault();
        if (point == null) return;

        // The series must be a PieSeries<double> whose Tag holds the thread record; both are
        // checked with Guard before use.
        var series = point.Context.Series as PieSeries<double>;
        Guard.IsNotNullInContext(series, "series");
        var recalculatedCpuThread = series.Tag as RecalculatedCpuThread;
        Guard.IsNotNullInContext(recalculatedCpuThread, "tag");

        var percentLabelStack = new StackPanel<RoundedRectangleGeometry, SkiaSharpDrawingContext>
        {
            Orientation = ContainerOrientation.Vertical,
            VerticalAlignment = Align.Middle,
            Children =
            {
                new LabelVisual
                {
                    // TimePercentage is a fraction, so 0.4567 becomes 45.67%;
                    // StackFilledPercentage below is already a percentage and is only rounded.
                    Text = $"{Math.Round(recalculatedCpuThread.TimePercentage * 100, 2)}%",
                    TextSize = 32,
                    Padding = new Padding(0, 0, 0, 25),
                    VerticalAlignment = Align.Middle,
                    HorizontalAlignment = Align.Start,
                    Paint = _fontPaint
                }
            }
        };

        var threadInfoStack = new StackPanel<RoundedRectangleGeometry, SkiaSharpDrawingContext>
        {
            Orientation = ContainerOrientation.Vertical,
            HorizontalAlignment = Align.Start,
            Children =
            {
                CreateLabel(recalculatedCpuThread.Name),
                CreateLabel($"{Resources.FullToolStatsToolTip_Id} {recalculatedCpuThread.Id}"),
                CreateLabel($"{Resources.FullToolStatsToolTip_State} {recalculatedCpuThread.State}"),
                CreateLabel($"{Resources.FullToolStatsToolTip_BasePrio} {recalculatedCpuThread.BasePrio}"),
                CreateLabel($"{Resources.FullToolStatsToolTip_Prio} {recalculatedCpuThread.Prio}"),
                CreateLabel($"{Resources.FullToolStatsToolTip_Time} {recalculatedCpuThread.Time}"),
                CreateLabel(
                    $"{Resources.FullToolStatsToolTip_StackFilled} {Math.Round(recalculatedCpuThread.StackFilledPercentage, 2)}%"),
                CreateLabel($"{Resources.FullToolStatsToolTip_StackFree} {recalculatedCpuThread.StackFree}"),
                CreateLabel($"{Resources.FullToolStatsToolTip_StackDepth} {recalculatedCpuThread.StackDepth}")
            }
        };

        var content = new StackPanel<RoundedRectangleGeometry, SkiaSharpDrawingContext>
        {
            Orientation = ContainerOrientation.Horizontal,
            Children =
            {
                percentLabelStack,
                threadInfoStack
            }
        };

        _stackPanel?.Children.Add(content);

        // Measuring first gives the size GetTooltipLocation needs to place the panel beside the
        // hovered points.
        var m = _stackPanel!.Measure(chart);
        var location = foundPoints.GetTooltipLocation(m, chart);
        _stackPanel.X = location.X;
        _stackPanel.Y = location.Y;

        chart.AddVisual(_stackPanel);
    }

    /// <summary>
    /// Does nothing before the first Show or without a chart; the panel itself is kept for reuse.
    /// </summary>
    public void Hide(Chart? chart)
    {
        if (chart == null || _stackPanel == null) return;
        chart.RemoveVisual(_stackPanel);
    }

    private LabelVisual CreateLabel(string text)
    {
        return new LabelVisual
        {
            Text = text,
            Paint = _fontPaint,
            TextSize = 15,
            HorizontalAlignment = Align.Start
        };
    }

    public CpuStatsToolTip()
    {
        _backgroundPaint = new SolidColorPaint
        {
            Color = new SKColor(255, 255, 255),
            ZIndex = 10100
        };
        _fontPaint = new SolidColorPaint
        {
            Color = new SKColor(130, 130, 130),
            ZIndex = 10101
        };
    }
}
