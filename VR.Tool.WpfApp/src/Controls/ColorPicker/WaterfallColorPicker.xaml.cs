/*
 * Code-behind for an HSL color picker. Dragging across one rectangle sets hue (horizontal) and
 * saturation (vertical), dragging along a second sets lightness, and the result is written to
 * SelectedColor. Hue, saturation and lightness are stored as fractions in fields, so each
 * rectangle changes only its own components. When SelectedColor is set from outside, the property
 * callback converts it to HSL and moves both markers to match. Writes made by the picker itself go
 * through InternalSelectedColor, which makes that callback ignore them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using VR.Tool.Core.Helpers;
using static System.Math;

namespace VR.Tool.WpfApp.Controls.ColorPicker;

public partial class WaterfallColorPicker
{
    /// <summary>
    /// The default is red. Every change, whether from a binding or from the picker, passes through
    /// OnSelectedColorChangedCallback.
    /// </summary>
    public static readonly DependencyProperty SelectedColorProperty =
        DependencyProperty.Register(
            "SelectedColor",
            typeof(Color),
            typeof(WaterfallColorPicker),
            new PropertyMetadata(Colors.Red, OnSelectedColorChangedCallback));

    /// <summary>
    /// This value is used until lightness is picked or read from SelectedColor.
    /// </summary>
    private double _lightness = 0.5;
    private bool _isPickerDragging;
    private bool _isLumenDragging;
    /// <summary>
    /// True only while InternalSelectedColor assigns SelectedColor, so the change callback can tell
    /// the picker's own writes from external ones.
    /// </summary>
    private bool _isInternalChange;
    private double _hue;
    private double _saturation;
    /// <summary>
    /// Holds hue and saturation at a fixed lightness of 0.5, so it stays the same when only
    /// lightness is dragged.
    /// </summary>
    private static readonly DependencyProperty BaseColorProperty =
        DependencyProperty.Register(
            "BaseColor",
            typeof(Color),
            typeof(WaterfallColorPicker),
            new PropertyMetadata(Colors.Red));

    public WaterfallColorPicker()
    {
        InitializeComponent();

        PickerRectangle.MouseLeftButtonDown += PickerRectangle_MouseDown;
        PickerRectangle.MouseLeftButtonUp += PickerRectangle_MouseUp;
        PickerRectangle.MouseMove += PickerRectangle_MouseMove;
        PickerRectangle.MouseEnter += PickerRectangle_MouseEnter;
        PickerRectangle.MouseLeave += PickerRectangle_MouseLeave;
        LumenRectangle.MouseLeftButtonDown += LumenRectangle_MouseDown;
        LumenRectangle.MouseLeftButtonUp += LumenRectangle_MouseUp;
        LumenRectangle.MouseMove += LumenRectangle_MouseMove;
        LumenRectangle.MouseEnter += LumenRectangle_MouseEnter;
        LumenRectangle.MouseLeave += LumenRectangle_MouseLeave;
        // Marker placement uses ActualWidth and ActualHeight, which stay 0 until layout, so the
        // color is reflected again on Loaded.
        Loaded += WaterfallColorPicker_Loaded;
    }

    public Color SelectedColor
    {
        get => (Color)GetValue(SelectedColorProperty);
        set => SetValue(SelectedColorProperty, value);
    }

    private Color BaseColor
    {
        get => (Color)GetValue(BaseColorProperty);
        set => SetValue(BaseColorProperty, value);
    }

    private Color InternalSelectedColor
    {
        get => SelectedColor;
        set
        {
            // If the value equals the current color, no change callback runs. In either case the
            // flag is cleared afterwards.
            _isInternalChange = true;
            SelectedColor = value;
            _isInternalChange = false;
        }
    }

    private static void OnSelectedColorChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is not Color color)
            return;

        if (d is WaterfallColorPicker waterfallColorPicker)
            waterfallColorPicker.ReflectExternalColorChange(color);
    }

    private void LumenRectangle_MouseLeave(object sender, MouseEventArgs e)
    {
        _isLumenDragging = false;
    }

    private void LumenRectangle_MouseEnter(object sender, MouseEventArgs e)
    {
        // Entering with the left button still held resumes a drag that had left the rectangle;
        // leaving always ends it.
        _isLumenDragging = e.LeftButton == MouseButtonState.Pressed;
    }

    private void LumenRectangle_MouseMove(object sender, MouseEventArgs e)
    {
        if (_isLumenDragging) HandleLumenMouseEvent(e);
    }

    private void LumenRectangle_MouseUp(object sender, MouseButtonEventArgs e)
    {
        _isLumenDragging = false;
    }

    private void LumenRectangle_MouseDown(object sender, MouseButtonEventArgs e)
    {
        // A single click already picks a value. The dragging flag is set afterwards so that
        // MouseMove continues from there.
        HandleLumenMouseEvent(e);
        _isLumenDragging = true;
    }

    private void PickerRectangle_MouseDown(object sender, MouseButtonEventArgs e)
    {
        HandlePickerMouseEvent(e);
        _isPickerDragging = true;
    }

    private void PickerRectangle_MouseUp(object sender, MouseButtonEventArgs e)
    {
        _isPickerDragging = false;
    }

    private void PickerRectangle_MouseEnter(object sender, MouseEventArgs e)
    {
        _isPickerDragging = e.LeftButton == MouseButtonState.Pressed;
    }

    private void PickerRectangle_MouseLeave(object sender, MouseEventArgs e)
    {
        _isPickerDragging = false;
    }

    private void PickerRectangle_MouseMove(object sender, MouseEventArgs e)
    {
        if (_isPickerDragging) HandlePickerMouseEvent(e);
    }

    private void HandleLumenMouseEvent(MouseEventArgs e)
    {
        var (_, y) = GetPosition(e, LumenRectangle);

        MoveLumenMarker(y);

        // The top of the rectangle is full lightness: y = 30 on a height of 120 gives 1 - 0.25 =
        // 0.75.
        _lightness = 1 - y / LumenRectangle.ActualHeight;
        InternalSelectedColor = WindowsMediaColorHelper.HslToColor(_hue, _saturation, _lightness);
    }

    private void HandlePickerMouseEvent(MouseEventArgs e)
    {
        var (x, y) = GetPosition(e, PickerRectangle);

        DrawPickedColorMarker(x, y);

        // Example: point (100, 50) on a 200 by 200 rectangle gives hue 0.5 and saturation 1 - 0.25
        // = 0.75.
        _hue = x / PickerRectangle.ActualWidth;
        _saturation = 1 - y / PickerRectangle.ActualHeight;

        InternalSelectedColor = WindowsMediaColorHelper.HslToColor(_hue, _saturation, _lightness);
        BaseColor = WindowsMediaColorHelper.HslToColor(_hue, _saturation, 0.5);
    }

    private (double, double) GetRelativePosition(MouseEventArgs e, FrameworkElement dependencyObject)
    {
        var (x, y) = GetPosition(e, dependencyObject);
        return (x / dependencyObject.ActualWidth, y / dependencyObject.ActualHeight);
    }

    private (double, double) GetPosition(MouseEventArgs e, FrameworkElement dependencyObject)
    {
        var position = e.GetPosition(dependencyObject);

        // Clamps the point to the element's bounds, so X = -5 becomes 0 and X = 250 on width 200
        // becomes 200. This keeps the derived fractions within 0 to 1.
        var x = Max(0, Min(position.X, dependencyObject.ActualWidth));
        var y = Max(0, Min(position.Y, dependencyObject.ActualHeight));

        return (x, y);
    }

    private void MoveLumenMarker(double x)
    {
        Canvas.SetTop(LumenMarker, x);
    }

    private void DrawPickedColorMarker(double x, double y)
    {
        // Centers the marker on the point: a 10 by 10 marker at (100, 50) is placed at left 95,
        // top 45.
        y -= PickerMarker.ActualHeight / 2;
        x -= PickerMarker.ActualWidth / 2;
        Canvas.SetLeft(PickerMarker, x);
        Canvas.SetTop(PickerMarker, y);
    }

    private void ReflectExternalColorChange(Color color)
    {
        // Skips the picker's own writes, whose fields and markers the mouse handlers have already
        // updated.
        if (_isInternalChange)
            return;

        (_hue, _saturation, _lightness) = color.ToHsl();

        // This inverts the mouse mapping: hue 0.5 on width 200 gives x = 100, and saturation 0.75
        // on height 200 gives y = 50.
        DrawPickedColorMarker(_hue * PickerRectangle.ActualWidth,
            (1 - _saturation) * PickerRectangle.ActualHeight);
        MoveLumenMarker((1 - _lightness) * LumenRectangle.ActualHeight);

        BaseColor = WindowsMediaColorHelper.HslToColor(_hue, _saturation, 0.5);
        // Writes back the color rebuilt from the stored HSL values. The write is flagged as
        // internal, so the callback it triggers returns early instead of re-entering this method.
        InternalSelectedColor = WindowsMediaColorHelper.HslToColor(_hue, _saturation, _lightness);
    }

    private void WaterfallColorPicker_Loaded(object sender, RoutedEventArgs e)
    {
        // This also covers a SelectedColor that never changed from its default, or one that was
        // set before layout.
        ReflectExternalColorChange(SelectedColor);
    }
}
