/*
 * Slider with five evenly spaced pointers, each highlighted by how close it is to the current
 * value rather than by which side of it it lies. It also offers switches for labels, markers and a
 * mean value, and sets MeanValue to the middle of the range when SliderLoadedCommand runs. The
 * pointer container is pulled outward by half a pointer spacing, less half a pointer's width.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.Controls;

public class SliderWithLabelsControl : SliderControlBase
{
    public static readonly DependencyProperty DisplayLabelsProperty = DependencyProperty.Register("DisplayLabels",
        typeof(bool), typeof(SliderWithLabelsControl), new FrameworkPropertyMetadata(true));

    public static readonly DependencyProperty DisplayMarkersProperty = DependencyProperty.Register("DisplayMarkers",
        typeof(bool), typeof(SliderWithLabelsControl), new FrameworkPropertyMetadata(true));

    public static readonly DependencyProperty MeanValueProperty =
        DependencyProperty.Register("MeanValue", typeof(double), typeof(SliderWithLabelsControl));

    public static readonly DependencyProperty MeanValueLabelContentProperty =
        DependencyProperty.Register("MeanValueLabelContent", typeof(string), typeof(SliderWithLabelsControl));

    public static readonly DependencyProperty DisplayMeanValueProperty = DependencyProperty.Register(
        "DisplayMeanValue",
        typeof(bool), typeof(SliderWithLabelsControl), new FrameworkPropertyMetadata(true));

    static SliderWithLabelsControl()
    {
        // Points the default style key at this type so it gets its own default style instead of
        // Slider's.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderWithLabelsControl),
            new FrameworkPropertyMetadata(typeof(SliderWithLabelsControl)));
    }

    public SliderWithLabelsControl()
    {
        SliderLoadedCommand = new RelayCommand(p => OnSliderLoaded());

        // Pointers are created in the constructor, before any template is applied, using whatever
        // PointerTemplate holds at that time.
        CreatePointers(5);

        SetValue(SearchService.IsNotSearchableProperty, true);
    }

    public bool DisplayMeanValue
    {
        get => (bool)GetValue(DisplayMeanValueProperty);
        set => SetValue(DisplayMeanValueProperty, value);
    }

    public System.Windows.Input.ICommand SliderLoadedCommand { get; }

    public string MeanValueLabelContent
    {
        get => (string)GetValue(MeanValueLabelContentProperty);
        set => SetValue(MeanValueLabelContentProperty, value);
    }

    public bool DisplayLabels
    {
        get => (bool)GetValue(DisplayLabelsProperty);
        set => SetValue(DisplayLabelsProperty, value);
    }

    public bool DisplayMarkers
    {
        get => (bool)GetValue(DisplayMarkersProperty);
        set => SetValue(DisplayMarkersProperty, value);
    }

    public double MeanValue
    {
        get => (double)GetValue(MeanValueProperty);
        set => SetValue(MeanValueProperty, value);
    }

    protected override bool IsPointerHighlighted(double pointerPosition)
    {
        // With 5 pointers PointerDistance is 25. A pointer at 50 with the slider at 30 percent
        // gives 20 + 3 = 23, so it is highlighted; at 28 percent it gives 22 + 3 = 25, so it is
        // not.
        var distance = System.Math.Round(System.Math.Abs(pointerPosition - SliderPercentageValue)) + _snappingRange;

        return distance < PointerDistance;
    }

    protected override void RecalculatePointersContainerMargin()
    {
        if (Pointers.Count == 0)
        {
            PointersContainerMargin = new Thickness(0);
            return;
        }

        // Example: width 400, PointerDistance 25 and a pointer 20 wide give -400 * 25 / 200 + 10 =
        // -40 on both sides.
        var leftMargin = -ActualWidth * PointerDistance / 200 + Pointers[0].GetActualWidth() / 2;

        PointersContainerMargin = new Thickness(leftMargin, 0, leftMargin, 0);
    }

    private void OnSliderLoaded()
    {
        // Example: Minimum 0 and Maximum 10 give MeanValue 5. Update then refreshes the percentage
        // and highlighting.
        MeanValue = Minimum + (Maximum - Minimum) / 2;

        Update();
    }
}
