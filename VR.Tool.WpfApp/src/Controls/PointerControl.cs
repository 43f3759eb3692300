/*
 * A templated marker at a numeric Position. Its IsHighlighted flag changes only when
 * RecalculateHighlighting is called; that call passes Position to the predicate supplied at
 * construction and stores the result.
 */
using System.Windows;
using System.Windows.Controls;

namespace VR.Tool.WpfApp.Controls;

public class PointerControl : Control
{
    private readonly Func<double, bool> _isHighlightedFunction;

    public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register(
        nameof(IsHighlighted), typeof(bool), typeof(PointerControl), new PropertyMetadata(false));

    public PointerControl(double position, Func<double, bool> isHighlightedFunction)
    {
        Position = position;
        _isHighlightedFunction = isHighlightedFunction;
    }

    public bool IsHighlighted
    {
        get => (bool)GetValue(IsHighlightedProperty);
        set => SetValue(IsHighlightedProperty, value);
    }

    public double Position { get; set; }

    public double GetActualWidth()
    {
        // Returns 0 when no template is applied yet, or when the PointerContent part is missing or
        // is not a FrameworkElement.
        return Template?.FindName("PointerContent", this) is FrameworkElement presenter
            ? presenter.ActualWidth
            : 0;
    }

    public void RecalculateHighlighting()
    {
        IsHighlighted = _isHighlightedFunction(Position);
    }
}
