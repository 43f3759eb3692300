// Stand-in for LiveChartsCore.SkiaSharpView.WPF (not served): the chart controls take the series and axes that the
// chart views bind, and draw nothing, since a chart renderer is not rebuilt here.
using System.Windows;
using LiveChartsCore.Kernel.Sketches;

namespace LiveChartsCore.SkiaSharpView.WPF;

public abstract class Chart : FrameworkElement
{
    public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register(nameof(Series),
        typeof(IEnumerable<ISeries>), typeof(Chart));

    public IEnumerable<ISeries>? Series
    {
        get => (IEnumerable<ISeries>?)GetValue(SeriesProperty);
        set => SetValue(SeriesProperty, value);
    }
}

public class CartesianChart : Chart
{
    public static readonly DependencyProperty XAxesProperty = DependencyProperty.Register(nameof(XAxes),
        typeof(IEnumerable<ICartesianAxis>), typeof(CartesianChart));

    public static readonly DependencyProperty YAxesProperty = DependencyProperty.Register(nameof(YAxes),
        typeof(IEnumerable<ICartesianAxis>), typeof(CartesianChart));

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
}

public class PieChart : Chart
{
}
