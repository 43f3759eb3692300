/*
 * A slider with four stops: Minimum, one third and two thirds of its range, and Maximum. Label
 * commands jump straight to a stop and call Update. The left and right button commands step one
 * stop down or up and wrap around at the ends. The constructor creates four pointers through the
 * base class and binds each PointerNColor to that pointer's Background, and highlighting is
 * decided by distance from the current percentage.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.Controls;

public class QualitySliderControl : SliderControlBase
{
    /// <summary>
    /// Thresholds in percent, 33.33333 and 66.66667, rounded to five places to match how the button
    /// handlers round SliderPercentageValue before comparing.
    /// </summary>
    private readonly double _oneThird = Math.Round(100 / 3.0, 5);
    private readonly double _twoThird = Math.Round(200 / 3.0, 5);

    public static readonly DependencyProperty Pointer1ColorProperty = DependencyProperty.Register(
        "Pointer1Color", typeof(SolidColorBrush), typeof(QualitySliderControl));

    public static readonly DependencyProperty Pointer2ColorProperty = DependencyProperty.Register(
        "Pointer2Color", typeof(SolidColorBrush), typeof(QualitySliderControl));

    public static readonly DependencyProperty Pointer3ColorProperty = DependencyProperty.Register(
        "Pointer3Color", typeof(SolidColorBrush), typeof(QualitySliderControl));

    public static readonly DependencyProperty Pointer4ColorProperty = DependencyProperty.Register(
        "Pointer4Color", typeof(SolidColorBrush), typeof(QualitySliderControl));

    public QualitySliderControl()
    {
        LowLabelClickCommand = new RelayCommand(p =>
        {
            OnLowLabelClick();
        });

        MediumLabelClickCommand = new RelayCommand(p =>
        {
            OnMediumLabelClick();
        });

        HighLabelClickCommand = new RelayCommand(p =>
        {
            OnHighLabelClick();
        });

        UltraLabelClickCommand = new RelayCommand(p =>
        {
            OnUltraLabelClick();
        });

        LeftButtonClickCommand = new RelayCommand(p =>
        {
            OnLeftButtonClick();
        });

        RightButtonClickCommand = new RelayCommand(p =>
        {
            OnRightButtonClick();
        });

        // The pointers must exist before the bindings below, which index Pointers[0] to
        // Pointers[3].
        CreatePointers(4);
        BindPointer(Pointer1ColorProperty, 0);
        BindPointer(Pointer2ColorProperty, 1);
        BindPointer(Pointer3ColorProperty, 2);
        BindPointer(Pointer4ColorProperty, 3);

        SetValue(SearchService.IsNotSearchableProperty, true);
    }

    public ICommand LowLabelClickCommand { get; }

    public ICommand MediumLabelClickCommand { get; }

    public ICommand HighLabelClickCommand { get; }

    public ICommand UltraLabelClickCommand { get; }

    public ICommand LeftButtonClickCommand { get; }

    public ICommand RightButtonClickCommand { get; }

    public SolidColorBrush Pointer1Color
    {
        get => (SolidColorBrush)GetValue(Pointer1ColorProperty);
        set => SetValue(Pointer1ColorProperty, value);
    }

    public SolidColorBrush Pointer2Color
    {
        get => (SolidColorBrush)GetValue(Pointer2ColorProperty);
        set => SetValue(Pointer2ColorProperty, value);
    }

    public SolidColorBrush Pointer3Color
    {
        get => (SolidColorBrush)GetValue(Pointer3ColorProperty);
        set => SetValue(Pointer3ColorProperty, value);
    }

    public SolidColorBrush Pointer4Color
    {
        get => (SolidColorBrush)GetValue(Pointer4ColorProperty);
        set => SetValue(Pointer4ColorProperty, value);
    }

    protected override bool IsPointerHighlighted(double pointerPosition)
    {
        // The rounded gap plus the snapping range must stay below PointerDistance. For example, a
        // pointer at 33.33 with the slider at 30 gives a gap of 3, and _snappingRange is added to
        // that before the test.
        double distance = Math.Round(Math.Abs(pointerPosition - SliderPercentageValue)) + _snappingRange;
        return distance < PointerDistance;
    }

    protected override void RecalculatePointersContainerMargin()
    {
        // The pointers container keeps a zero margin whatever the pointer widths.
        PointersContainerMargin = new Thickness(0, 0, 0, 0);
    }

    private void OnLowLabelClick()
    {
        Value = Minimum;
        Update();
    }

    private void OnMediumLabelClick()
    {
        // This is one third of the range above Minimum; for example, Minimum 0 and Maximum 90 give
        // 30.
        Value = Minimum + (Maximum - Minimum) / 3;
        Update();
    }

    private void OnHighLabelClick()
    {
        Value = Minimum + (Maximum - Minimum) * 2 / 3;
        Update();
    }

    private void OnUltraLabelClick()
    {
        Value = Maximum;
        Update();
    }

    private void OnLeftButtonClick()
    {
        // Steps down one stop. Up to 33.33333 goes to Minimum, up to 66.66667 to one third, and up
        // to 100 to two thirds. Exactly 0, or anything outside 0 to 100, wraps to Maximum. For
        // example, 50 becomes one third.
        double roundedValue = Math.Round(SliderPercentageValue, 5);

        if (roundedValue > 0 && roundedValue <= _oneThird)
        {
            Value = Minimum;
        }
        else if (roundedValue > _oneThird && roundedValue <= _twoThird)
        {
            Value = Minimum + (Maximum - Minimum) * (1 / 3.0);
        }
        else if (roundedValue > _twoThird && roundedValue <= 100)
        {
            Value = Minimum + (Maximum - Minimum) * (2 / 3.0);
        }
        else
        {
            Value = Maximum;
        }
    }

    private void OnRightButtonClick()
    {
        double roundedValue = Math.Round(SliderPercentageValue, 5);

        // Steps up one stop. Below 33.33333 goes to one third, below 66.66667 to two thirds, and
        // below 100 to Maximum. Exactly 100, or anything outside 0 to 100, wraps to Minimum.
        // Because the rounded value is compared, sitting exactly on two thirds counts as that stop
        // and moves to Maximum.
        if (roundedValue >= 0 && roundedValue < _oneThird)
        {
            Value = Minimum + ((Maximum - Minimum) * (1 / 3.0));
        }
        else if (roundedValue >= _oneThird && roundedValue < _twoThird)
        {
            Value = Minimum + ((Maximum - Minimum) * (2 / 3.0));
        }
        else if (roundedValue >= _twoThird && roundedValue < 100)
        {
            Value = Maximum;
        }
        else
        {
            Value = Minimum;
        }
    }

    /// <summary>
    /// Binds the given colour property one way to the Background of Pointers[point], so the
    /// property follows the pointer's colour. The point argument must be a valid index into
    /// Pointers.
    /// </summary>
    private void BindPointer(DependencyProperty property, int point)
    {
        var bindColor = new Binding("Background");
        bindColor.Source = Pointers[point];
        SetBinding(property, bindColor);
    }
}
