// Stands in for LiveChartsCore.SkiaSharpView.WPF (Chart, CartesianChart, PieChart): the charts draw the values
// of their series with WPF drawing and redraw when the series, their values or the axes change.
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;

namespace LiveChartsCore.SkiaSharpView.WPF;

public abstract class Chart : FrameworkElement
{
    public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register(nameof(Series),
        typeof(IEnumerable<ISeries>), typeof(Chart), new PropertyMetadata(null, OnSourceChanged));

    protected static readonly Brush[] Palette =
        [Brushes.SteelBlue, Brushes.OrangeRed, Brushes.SeaGreen, Brushes.Goldenrod, Brushes.MediumPurple, Brushes.Gray];

    private readonly List<object> _watched = new();

    public IEnumerable<ISeries>? Series
    {
        get => (IEnumerable<ISeries>?)GetValue(SeriesProperty);
        set => SetValue(SeriesProperty, value);
    }

    protected static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((Chart)d).Rewatch();

    /// <summary>The points of a series: its mapping, the coordinate of a chart entity or the value at its index.</summary>
    protected static Point[] GetPoints(ISeries series)
    {
        var mapping = series.GetType().GetProperty("Mapping")?.GetValue(series) as Delegate;
        var values = series.Values?.Cast<object?>().ToArray() ?? [];
        var points = new List<Point>();
        for (var index = 0; index < values.Length; index++)
        {
            var value = values[index];
            if (value is null) continue;
            var coordinate = mapping != null ? (Coordinate)mapping.DynamicInvoke(value, index)!
                : value is IChartEntity entity ? entity.Coordinate
                : new Coordinate(index, Convert.ToDouble(value));
            if (!coordinate.IsEmpty) points.Add(new Point(coordinate.SecondaryValue, coordinate.PrimaryValue));
        }
        return points.ToArray();
    }

    protected IEnumerable<IEnumerable?> WatchedSources() => [Series, .. MoreSources()];

    protected virtual IEnumerable<IEnumerable?> MoreSources() => [];

    private void Rewatch()
    {
        foreach (var source in _watched)
        {
            if (source is INotifyCollectionChanged collection) collection.CollectionChanged -= Source_Changed;
            if (source is INotifyPropertyChanged item) item.PropertyChanged -= Source_Changed;
        }
        _watched.Clear();
        foreach (var source in WatchedSources().Where(source => source != null).Cast<IEnumerable>())
        {
            _watched.Add(source);
            foreach (var element in source.Cast<object>())
            {
                _watched.Add(element);
                if (element is ISeries { Values: { } values }) _watched.Add(values);
            }
        }
        foreach (var source in _watched)
        {
            if (source is INotifyCollectionChanged collection) collection.CollectionChanged += Source_Changed;
            if (source is INotifyPropertyChanged item) item.PropertyChanged += Source_Changed;
        }
        InvalidateVisual();
    }

    private void Source_Changed(object? sender, EventArgs e) => Dispatcher.BeginInvoke(Rewatch);
}

public class CartesianChart : Chart
{
    public static readonly DependencyProperty XAxesProperty = DependencyProperty.Register(nameof(XAxes),
        typeof(IEnumerable<ICartesianAxis>), typeof(CartesianChart), new PropertyMetadata(null, OnSourceChanged));

    public static readonly DependencyProperty YAxesProperty = DependencyProperty.Register(nameof(YAxes),
        typeof(IEnumerable<ICartesianAxis>), typeof(CartesianChart), new PropertyMetadata(null, OnSourceChanged));

    public IEnumerable<ICartesianAxis>? XAxes
    {
        get => (IEnumerable<ICartesianAxis>?)GetValue(XAxesProperty);
        set => SetValue(XAxesProperty, value);
    }

    public IEnumerable<ICartesianAxis>? YAxes
    {
        get => (IEnumerable<ICartesianAxis>?)GetValue(YAxesProperty);
        set => SetValue(YAxesProperty, value);
    }

    protected override IEnumerable<IEnumerable?> MoreSources() => [XAxes, YAxes];

    /// <summary>Lines for series of several points, a column from zero for a series of one; the first axes' limits win over the data's range.</summary>
    protected override void OnRender(DrawingContext drawingContext)
    {
        var series = Series?.Select(GetPoints).ToArray() ?? [];
        var all = series.SelectMany(points => points).ToArray();
        if (all.Length == 0 || ActualWidth <= 0 || ActualHeight <= 0) return;
        var (minX, maxX) = Range(all.Select(p => p.X), XAxes?.FirstOrDefault());
        var (minY, maxY) = Range(all.Select(p => p.Y).Append(0), YAxes?.FirstOrDefault());
        Point ToView(Point p) => new((p.X - minX) / (maxX - minX) * ActualWidth, ActualHeight - (p.Y - minY) / (maxY - minY) * ActualHeight);

        for (var index = 0; index < series.Length; index++)
        {
            var brush = Palette[index % Palette.Length];
            var points = series[index].Select(ToView).ToArray();
            if (points.Length == 1)
            {
                var width = ActualWidth / Math.Max(series.Length, 1);
                drawingContext.DrawRectangle(brush, null, new Rect(index * width, points[0].Y, width, Math.Max(ActualHeight - points[0].Y, 0)));
                continue;
            }
            for (var point = 1; point < points.Length; point++)
                drawingContext.DrawLine(new Pen(brush, 1), points[point - 1], points[point]);
        }
    }

    private static (double Min, double Max) Range(IEnumerable<double> values, ICartesianAxis? axis)
    {
        var min = axis?.MinLimit ?? values.Min();
        var max = axis?.MaxLimit ?? values.Max();
        return max > min ? (min, max) : (min, min + 1);
    }
}

public class PieChart : Chart
{
    /// <summary>One slice per series, sized by the sum of its values.</summary>
    protected override void OnRender(DrawingContext drawingContext)
    {
        var sums = Series?.Select(series => GetPoints(series).Sum(p => p.Y)).ToArray() ?? [];
        var total = sums.Sum();
        if (total <= 0) return;
        var center = new Point(ActualWidth / 2, ActualHeight / 2);
        var radius = Math.Min(ActualWidth, ActualHeight) / 2;
        var start = 0.0;
        for (var index = 0; index < sums.Length; index++)
        {
            var sweep = sums[index] / total * 2 * Math.PI;
            var figure = new PathFigure { StartPoint = center, IsClosed = true };
            figure.Segments.Add(new LineSegment(At(center, radius, start), false));
            figure.Segments.Add(new ArcSegment(At(center, radius, start + sweep), new Size(radius, radius), 0, sweep > Math.PI,
                SweepDirection.Clockwise, false));
            drawingContext.DrawGeometry(Palette[index % Palette.Length], null, new PathGeometry([figure]));
            start += sweep;
        }
    }

    private static Point At(Point center, double radius, double angle) =>
        new(center.X + radius * Math.Sin(angle), center.Y - radius * Math.Cos(angle));
}
