/*
 * Slider whose pointer count comes from NumberOfPointers, with each pointer highlighted once the
 * value has reached it, so highlighting fills up from the low end. Changing the count rebuilds the
 * pointers, refreshes their highlighting and recomputes the container margin. Changing
 * PointersPosition, the pointer template or the pointer collection also recomputes the margin.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using VR.Tool.WpfApp.Extensions;

namespace VR.Tool.WpfApp.Controls;

public class SliderWithPointers : SliderControlBase
{
    public static readonly DependencyProperty NumberOfPointersProperty =
        DependencyProperty.Register(nameof(NumberOfPointers), typeof(int), typeof(SliderWithPointers),
        new PropertyMetadata(0, NumberOfPointersChanged));

    public static readonly DependencyProperty PointersPositionProperty =
        DependencyProperty.Register(nameof(PointersPosition), typeof(PointersPosition), typeof(SliderWithPointers),
            new PropertyMetadata(global::PointersPosition.Center,
                PointersPositionChanged));

    static SliderWithPointers()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderWithPointers),
            new FrameworkPropertyMetadata(typeof(SliderWithPointers)));
    }

    public SliderWithPointers()
    {
    }

    public int NumberOfPointers
    {
        get => (int)GetValue(NumberOfPointersProperty);
        set => SetValue(NumberOfPointersProperty, value);
    }

    public PointersPosition PointersPosition
    {
        get => (PointersPosition)GetValue(PointersPositionProperty);
        set => SetValue(PointersPositionProperty, value);
    }

    protected override void OnPointersChanged()
    {
        base.OnPointersChanged();

        RecalculatePointersContainerMargin();
    }

    protected override void OnPointerTemplateChanged(ControlTemplate template)
    {
        base.OnPointerTemplateChanged(template);

        // The Edges margin uses the first pointer's width, which may change with the new template.
        RecalculatePointersContainerMargin();
    }

    /// <summary>
    /// Example: a slider at 62.4 percent rounds to 62, so pointers at 0, 25 and 50 are highlighted
    /// and the one at 75 is not.
    /// </summary>
    protected override bool IsPointerHighlighted(double pointerPosition) => pointerPosition <= System.Math.Round(SliderPercentageValue);

    protected override void RecalculatePointersContainerMargin()
    {
        if (Pointers.Count == 0)
        {
            PointersContainerMargin = new Thickness(0);
            return;
        }

        // Edges pulls the container outward by half a pointer spacing, less half the first
        // pointer's width. Center leaves no margin, and any other enum value throws.
        var margin = PointersPosition switch
        {
            PointersPosition.Edges => -ActualWidth * PointerDistance / 200 + Pointers[0].GetActualWidth() / 2,
            PointersPosition.Center => 0,
            _ => throw new InvalidOperationException()
        };

        PointersContainerMargin = new Thickness(margin, 0, margin, 0);
    }

    private static void NumberOfPointersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var slider = (SliderWithPointers)d;

        slider.NumberOfPointersChanged((int)e.NewValue);
    }

    private static void PointersPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var slider = (SliderWithPointers)d;

        slider.RecalculatePointersContainerMargin();
    }

    private void NumberOfPointersChanged(int newValue)
    {
        // CreatePointers already triggers OnPointersChanged, which recalculates the margin. The
        // final call repeats it after the highlighting is refreshed.
        CreatePointers(newValue);
        SetCorrectBackgrounds();
        RecalculatePointersContainerMargin();
    }
}
