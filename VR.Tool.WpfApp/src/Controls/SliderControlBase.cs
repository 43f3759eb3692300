/*
 * Base slider that lays a row of PointerControl marks across its track at percentage positions
 * from 0 to 100 and keeps them in step with Value. Each value change recomputes
 * SliderPercentageValue and asks every pointer to recompute its highlighting through the
 * subclass's IsPointerHighlighted. Releasing the mouse can snap Value onto a nearby pointer.
 * DeferredValueSaveCommand runs when a drag ends, a tracked key is released or a click changes the
 * value, but not during a thumb drag. Subclasses decide highlighting and the pointer container
 * margin, which is recalculated on every size change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace VR.Tool.WpfApp.Controls;

public abstract class SliderControlBase : Slider
{
    /// <summary>
    /// Snapping distance in percentage points of the track.
    /// </summary>
    protected const int _snappingRange = 3;

    /// <summary>
    /// _isDragging holds back the deferred save until the drag completes; _isValueChangedByClick is
    /// true only while the base mouse-down handler runs.
    /// </summary>
    private bool _isDragging;
    private bool _isValueChangedByClick;

    /// <summary>
    /// Holds a pressed flag per navigation key; the deferred save waits while any flag is true.
    /// </summary>
    private readonly Dictionary<Key, bool> _sliderKeys = new Dictionary<Key, bool>
        {
            { Key.Left, false },
            { Key.Right, false },
            { Key.Down, false },
            { Key.Up, false },
            { Key.PageDown, false },
            { Key.PageUp, false },
            { Key.Home, false },
            { Key.End, false }
        };

    public SliderControlBase()
    {
        SizeChanged += SliderWithPointers_SizeChanged;
    }

    public static readonly DependencyProperty IsSnapToSignificantValuesEnabledProperty =
        DependencyProperty.Register("IsSnapToSignificantValuesEnabled", typeof(bool), typeof(SliderControlBase),
            new FrameworkPropertyMetadata(true));

    public bool IsSnapToSignificantValuesEnabled
    {
        get => (bool)GetValue(IsSnapToSignificantValuesEnabledProperty);
        set => SetValue(IsSnapToSignificantValuesEnabledProperty, value);
    }

    public static readonly DependencyProperty PointersProperty =
        DependencyProperty.Register("Pointers", typeof(ObservableCollection<PointerControl>), typeof(SliderControlBase),
            new PropertyMetadata(new ObservableCollection<PointerControl>(), PointersChanged));

    public ObservableCollection<PointerControl> Pointers
    {
        get => (ObservableCollection<PointerControl>)GetValue(PointersProperty);
        protected set => SetValue(PointersProperty, value);
    }

    public static readonly DependencyProperty PointerTemplateProperty =
        DependencyProperty.Register(nameof(PointerTemplate), typeof(ControlTemplate), typeof(SliderControlBase),
        new PropertyMetadata(new ControlTemplate(typeof(PointerControl)), PointerTemplateChanged));

    public ControlTemplate PointerTemplate
    {
        get => (ControlTemplate)GetValue(PointerTemplateProperty);
        set => SetValue(PointerTemplateProperty, value);
    }

    public double PointerDistance { get; private set; }

    public static readonly DependencyProperty PointersContainerMarginProperty =
        DependencyProperty.Register(nameof(PointersContainerMargin), typeof(Thickness), typeof(SliderControlBase),
        new PropertyMetadata(new Thickness(0)));

    public Thickness PointersContainerMargin
    {
        get => (Thickness)GetValue(PointersContainerMarginProperty);
        protected set => SetValue(PointersContainerMarginProperty, value);
    }

    public static readonly DependencyProperty DeferredValueSaveCommandProperty =
        DependencyProperty.Register(nameof(DeferredValueSaveCommand), typeof(ICommand), typeof(SliderControlBase),
            new PropertyMetadata(null));

    public ICommand DeferredValueSaveCommand
    {
        get => (ICommand)GetValue(DeferredValueSaveCommandProperty);
        set => SetValue(DeferredValueSaveCommandProperty, value);
    }

    protected double SliderPercentageValue { get; set; }

    /// <summary>
    /// The range shrinks as pointers get denser: 5 pointers give 3 * min(1, 5/5) = 3, and 10 give 3
    /// * 0.5 = 1.5; an empty list counts as one pointer, giving 3. Every pointer within range sets
    /// Value, so the last match wins. Example: Minimum 0, Maximum 10, slider at 27.4 percent,
    /// pointer at 25. The distance rounds to 2, which is within 3, so Value becomes 0 + 0.25 * 10 =
    /// 2.5, rounded to two decimals.
    /// </summary>
    protected void SnapToClosest()
    {
        var numberOfPointers = Pointers.Count != 0 ? Pointers.Count : 1;

        var snappingRange =
            _snappingRange * System.Math.Min(1, 5 / (double)numberOfPointers);

        foreach (var pointer in Pointers.Where(pointer =>
                     System.Math.Round(System.Math.Abs(pointer.Position - SliderPercentageValue)) <= snappingRange))
        {
            var pointerInValueRange = pointer.Position / 100;

            Value = System.Math.Round(Minimum + pointerInValueRange * (Maximum - Minimum), 2);
        }
    }

    /// <summary>
    /// Maps Value to percent of the range: Minimum 0, Maximum 10 and Value 2.5 give 2.5 / 0.1 = 25.
    /// </summary>
    protected double GetSliderPercentage() => (Value - Minimum) / ((Maximum - Minimum) / 100);

    protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
    {
        // Snapping runs before the base handler processes the release.
        if (IsSnapToSignificantValuesEnabled)
        {
            SnapToClosest();
        }

        base.OnPreviewMouseLeftButtonUp(e);
    }

    protected override void OnValueChanged(double oldValue, double newValue)
    {
        // Percentage and highlighting are refreshed before the base raises ValueChanged, so
        // handlers of that event see updated pointers.
        Update();

        base.OnValueChanged(oldValue, newValue);

        // Only a change made inside the mouse-down handler counts as a click and may save here.
        // Drag and key changes save from their own completion handlers.
        if (_isValueChangedByClick)
        {
            UpdateValueIfNeeded();
        }
    }

    protected void Update()
    {
        SliderPercentageValue = GetSliderPercentage();

        SetCorrectBackgrounds();
    }

    protected abstract bool IsPointerHighlighted(double pointerPosition);

    protected void SetCorrectBackgrounds()
    {
        foreach (var pointer in Pointers)
        {
            pointer.RecalculateHighlighting();
        }
    }

    protected virtual void CreatePointers(int pointersCount)
    {
        var pointers = new PointerControl[pointersCount];

        for (var i = 0; i < pointersCount; i++)
        {
            // Spreads pointers evenly from 0 to 100: 5 pointers sit at 0, 25, 50, 75 and 100, and
            // a single pointer sits at 50. Zero gives an empty collection.
            var position = pointersCount > 1 ? 100 * i / (pointersCount - 1d) : 50;
            pointers[i] = new PointerControl(position, IsPointerHighlighted) { Template = PointerTemplate };
        }

        // Assigning a new collection fires the Pointers property callback and so
        // OnPointersChanged.
        Pointers = new ObservableCollection<PointerControl>(pointers);
    }

    protected abstract void RecalculatePointersContainerMargin();

    protected virtual void OnPointersChanged()
    {
        // Example: 5 pointers give a spacing of 100 / 4 = 25.
        if (Pointers.Count < 2)
        {
            PointerDistance = 100;
        }
        else PointerDistance = 100d / (Pointers.Count - 1);
    }

    protected virtual void OnPointerTemplateChanged(ControlTemplate template)
    {
        foreach (var pointer in Pointers)
        {
            pointer.Template = template;
        }
    }

    protected override void OnThumbDragStarted(DragStartedEventArgs e)
    {
        _isDragging = true;

        base.OnThumbDragStarted(e);
    }

    protected override void OnThumbDragCompleted(DragCompletedEventArgs e)
    {
        // The flag is cleared after the base handler and before the save check, so a completed
        // drag leads to one deferred save.
        base.OnThumbDragCompleted(e);

        _isDragging = false;

        UpdateValueIfNeeded();
    }

    protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        _isValueChangedByClick = true;

        base.OnPreviewMouseLeftButtonDown(e);

        _isValueChangedByClick = false;
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
        // The released key's flag is cleared first. The save then runs if no drag is in progress
        // and no tracked key is flagged.
        UpdateSliderKeyStatus(e.Key, false);
        UpdateValueIfNeeded();

        base.OnKeyUp(e);
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
        UpdateSliderKeyStatus(e.Key, false);

        base.OnPreviewKeyDown(e);
    }

    private static void PointersChanged(DependencyObject d, DependencyPropertyChangedEventArgs _)
    {
        var control = (SliderControlBase)d;

        control.OnPointersChanged();
    }

    private static void PointerTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (SliderControlBase)d;

        control.OnPointerTemplateChanged((ControlTemplate)e.NewValue);
    }

    private void UpdateValueIfNeeded()
    {
        if (!_isDragging && !IsAnySliderKeyPressed())
        {
            DeferredValueSaveCommand?.Execute(this);
        }
    }

    private bool IsAnySliderKeyPressed()
    {
        return _sliderKeys.Any(x => x.Value);
    }

    private void UpdateSliderKeyStatus(Key key, bool isPressed)
    {
        // Keys outside the tracked set are ignored.
        if (_sliderKeys.ContainsKey(key))
        {
            _sliderKeys[key] = isPressed;
        }
    }

    private void SliderWithPointers_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        RecalculatePointersContainerMargin();
    }
}
