using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Timer = System.Timers.Timer;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.Controls;

public partial class SlidingBannerControl
{
    public static readonly DependencyProperty TargetedValueProperty =
        DependencyProperty.Register(nameof(TargetedValue), typeof(object), typeof(SlidingBannerControl),
            new PropertyMetadata(null, OnSelectedValuePropertyChanged));

    public static readonly DependencyProperty AnimationDurationProperty =
        DependencyProperty.Register(nameof(AnimationDuration), typeof(TimeSpan), typeof(SlidingBannerControl),
            new PropertyMetadata(new TimeSpan(0, 0, 1)));

    public static readonly DependencyProperty ChangePeriodProperty =
        DependencyProperty.Register(nameof(ChangePeriod), typeof(TimeSpan), typeof(SlidingBannerControl),
            new PropertyMetadata(new TimeSpan(0, 0, 5)));

    public static readonly DependencyProperty SelectedIndexProperty =
        DependencyProperty.Register(nameof(SelectedIndex), typeof(int), typeof(SlidingBannerControl),
            new PropertyMetadata(0, OnSelectedIndexPropertyChanged));

    protected static readonly DependencyProperty HorizontalOffsetProperty =
        DependencyProperty.Register(nameof(HorizontalOffset), typeof(double), typeof(SlidingBannerControl),
            new PropertyMetadata(0.0, OnHorizontalOffsetPropertyChanged));
    
    protected static readonly DependencyProperty SlidingBannerContentProperty =
        DependencyProperty.Register(nameof(SlidingBannerContent), typeof(ObservableCollection<object>),
            typeof(SlidingBannerControl), new PropertyMetadata());

    /// <summary>
    /// Set on every animation start and cleared in Storyboard_Completed; while true, queued offsets
    /// only accumulate and the auto-advance timer skips its tick.
    /// </summary>
    private bool _isAnimationInProgress = false;
    private Direction _direction = Direction.Right;
    /// <summary>
    /// Signed count of item steps still to animate: positive moves forward, negative backward.
    /// ProcessTransitionQueue consumes one step per animation.
    /// </summary>
    private int _transitionBuffer = 0;
    /// <summary>
    /// Divides AnimationDuration so long queues run faster; with 3 steps pending the first runs in
    /// a third of the duration, then a half, then full speed.
    /// </summary>
    private int _animationSpeedMultiplier = 1;
    /// <summary>
    /// Guards against re-entry: setting TargetedValue below raises its change callback, which would
    /// otherwise queue the same move a second time.
    /// </summary>
    private bool _blockInput = false;
    private Storyboard _storyboard;
    private DoubleAnimation _verticalAnimation;

    private Timer _animateNextTimer;
    private Timer _transitionQueueTimer;

    private enum Direction
    {
        Left,
        Right
    }

    public SlidingBannerControl()
    {
        SlidingBannerContent = new ObservableCollection<object>();

        InitializeComponent();
        InitializeAnimation();

        Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;

        // The interval is read once here from the default ChangePeriod; later ChangePeriod values
        // only apply when the index changes.
        _animateNextTimer = new Timer(ChangePeriod.TotalMilliseconds);
        _animateNextTimer.Elapsed += AnimateNextTimer_Elapsed;
        _animateNextTimer.AutoReset = true;

        // A 5 ms one-shot delay collects requests made in quick succession into one buffer before
        // the first step is animated.
        _transitionQueueTimer = new Timer(5.0);
        _transitionQueueTimer.AutoReset = false;
        _transitionQueueTimer.Elapsed += TransitionQueueTimer_Elapsed;

        // Stays null until Loaded finds the template part; offset changes before then would
        // dereference null.
        ScrollViewer = null;
    }

    /// <summary>
    /// The value of the current item in view.
    /// This changes asynchronously with `TargetedValue` may vary to animation speed.
    /// </summary>
    public int SelectedIndex
    {
        get => (int)GetValue(SelectedIndexProperty);
        set
        {
            // With no items, ComputeSelectedIndex would divide by zero, so the index is pinned to
            // 0.
            if (Items.Count != 0)
            {
                SetValue(SelectedIndexProperty, ComputeSelectedIndex(value));
            }
            else
            {
                SetValue(SelectedIndexProperty, 0);
            }
        }
    }

    /// <summary>
    /// The TargetedValue is always kept one step ahead of the current value.
    /// Ideally, this is bound to the `SelectedValue` property of the view, but is also settable.
    /// </summary>
    public object TargetedValue
    {
        get => GetValue(TargetedValueProperty);
        set => SetValue(TargetedValueProperty, value);
    }

    /// <summary>
    /// The time it takes to animate the transition to the next slide
    /// </summary>
    public TimeSpan AnimationDuration
    {
        get => (TimeSpan)GetValue(AnimationDurationProperty);
        set => SetValue(AnimationDurationProperty, value);
    }

    /// <summary>
    /// The time between automatic transitions to the next slide.
    /// </summary>
    public TimeSpan ChangePeriod
    {
        get => (TimeSpan)GetValue(ChangePeriodProperty);
        set => SetValue(ChangePeriodProperty, value);
    }

    /// <summary>
    /// For internal animation use.
    /// </summary>
    private double HorizontalOffset
    {
        get => (double)GetValue(HorizontalOffsetProperty);
        set => SetValue(HorizontalOffsetProperty, value);
    }

    /// <summary>
    /// Internal population of bindable items. 
    /// </summary>
    private ObservableCollection<object> SlidingBannerContent
    {
        get => (ObservableCollection<object>)GetValue(SlidingBannerContentProperty);
        set => SetValue(SlidingBannerContentProperty, value);
    }

    private ScrollViewer? ScrollViewer { get; set; }

    /// <summary>
    /// Queues up or down a transition. This is a transition between items, so animation speed is not normalized.
    /// All transition requests made are queued for a period of time
    /// before they are animated. Text or other user interface is updated immediately
    /// </summary>
    /// <param name="newPosition"></param>
    public void QueueTransition(int newPosition)
    {
        // Measured from where the queue will end, not from the visible index, so a second request
        // before the first animates is relative to the pending target. Example: index 2, buffer 1,
        // request 5 gives offset 2.
        int offset = newPosition - (SelectedIndex + _transitionBuffer);

        QueueTransitionOffset(offset);
    }

    /// <summary>
    /// Queues up or down a transition. This is a transition between items, so animation speed is not normalized.
    /// All transition requests made are queued for a period of time
    /// before they are animated. Text or other user interface is updated immediately
    /// </summary>
    /// <param name="offset">Forward or backward transition by number of items</param>
    public void QueueTransitionOffset(int offset)
    {
        if (_blockInput || Items.Count == 0)
        {
            return;
        }

        _transitionBuffer += offset;

        // Starting the queue timer only when idle keeps one chain of animations;
        // Storyboard_Completed restarts the timer for leftover steps.
        if (!_isAnimationInProgress)
        {
            _transitionQueueTimer.Start();
            // Any manual move postpones the next automatic advance by a full period.
            RestartNextSlideTimer();
        }

        _blockInput = true;
        // Update all values immediately so that it chains
        TargetedValue = ItemContainerGenerator.Items[ComputeSelectedIndex(SelectedIndex + _transitionBuffer)];
        _blockInput = false;
    }

    /// <summary>
    /// This is used to animate the horizontal offset when the value changes
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void OnHorizontalOffsetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var src = (SlidingBannerControl)d;
        src.ScrollViewer.ScrollToHorizontalOffset((double)e.NewValue);
    }

    /// <summary>
    /// This should be used to queue new values to the start of the transition
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void OnSelectedValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var src = (SlidingBannerControl)d;
        src.HandleSelectedValuePropertyChanged(e);
    }

    private static void OnSelectedIndexPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var src = (SlidingBannerControl)d;
        src.HandleSelectedIndexPropertyChanged(e);
    }

    /// <summary>
    /// Handler for all updated to the index. This is likely the clearest code for determining a new index.
    /// If `newValue` is greater than the existing index, we move forwards. Vice versa for less,
    /// and if equal noop
    /// </summary>
    /// <param name="e"></param>
    private void HandleSelectedValuePropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        // Values not in Items are ignored; a duplicate value resolves to its first occurrence.
        var newIndex = ItemContainerGenerator.Items.IndexOf(e.NewValue);

        if (newIndex == -1)
        {
            return;
        }

        // Figure out the new index and compute the shift offset
        QueueTransition(newIndex);
    }


    private void HandleSelectedIndexPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        AnimateTransition(CalculateDirection((int)e.OldValue, (int)e.NewValue));
        // Every index change resets the auto-advance countdown to the current ChangePeriod.
        _animateNextTimer.Interval = ChangePeriod.TotalMilliseconds;
    }

    private Direction CalculateDirection(int oldValue, int newValue)
    {
        // A jump of more than one is taken as a wrap-around (last to first or back), so the slide
        // runs opposite to the raw index difference to keep visual motion continuous.
        if (Math.Abs(oldValue - newValue) > 1)
        {
            // Example: 3 to 0 in four items slides as if moving forward, toward the right panel.
            return oldValue < newValue ? Direction.Left : Direction.Right;
        }

        return oldValue > newValue ? Direction.Left : Direction.Right;
    }

    /// <summary>
    /// Populates the userControls 3-placeholder
    /// Selects the desired first media for left, respective media for center, and respective last media for right-most position
    /// </summary>
    private void FillSlidingBannerContent()
    {
        // Always three panels: previous, current, next, with the current one at offset one width.
        // Wrap-around fills the edges, so the slide from the last item shows the first item next.
        var items = ItemContainerGenerator.Items;

        // Two or fewer items need duplication to keep three panels; with zero items the content is
        // left as it was.
        if (items.Count > 2)
        {
            SlidingBannerContent.Clear();

            if (SelectedIndex == 0)
            {
                // Sliding animation from 1st-to-2nd Media would run by respective Media.last (previous change by user)
                // as 1st Media and Media. 1st (current) : 2nd and Media. 2 (upcoming) as last media
                SlidingBannerContent.Add(items[items.Count - 1]);
                SlidingBannerContent.Add(items[0]);
                SlidingBannerContent.Add(items[1]);
            }
            else if (SelectedIndex + 1 == items.Count)
            {
                // reaching to Media.last would use Media.last-1 as first, Last as center and Media.0 as last media
                SlidingBannerContent.Add(items[items.Count - 2]);
                SlidingBannerContent.Add(items[items.Count - 1]);
                SlidingBannerContent.Add(items[0]);
            }
            else
            {
                // if not 1st or Last Media, respective Prev as first, Current as centerand Next as last media
                SlidingBannerContent.Add(items[SelectedIndex - 1]);
                SlidingBannerContent.Add(items[SelectedIndex]);
                SlidingBannerContent.Add(items[SelectedIndex + 1]);
            }
        }
        else if (items.Count == 2)
        {
            SlidingBannerContent.Clear();
            if (SelectedIndex == 0)
            {
                SlidingBannerContent.Add(items[1]);
                SlidingBannerContent.Add(items[0]);
                SlidingBannerContent.Add(items[1]);
            }
            else if (SelectedIndex == 1)
            {
                SlidingBannerContent.Add(items[0]);
                SlidingBannerContent.Add(items[1]);
                SlidingBannerContent.Add(items[0]);
            }
        }
        else if (items.Count == 1)
        {
            SlidingBannerContent.Clear();
            SlidingBannerContent.Add(items[0]);
            SlidingBannerContent.Add(items[0]);
            SlidingBannerContent.Add(items[0]);
        }
    }
    
    /// <summary>
    /// This is used for processing incoming requests to change the index
    /// </summary>
    private void ProcessTransitionQueue()
    {
        if (_transitionBuffer > 0)
        {
            // One step per animation; the multiplier counts this step plus those still waiting.
            _transitionBuffer--;
            _animationSpeedMultiplier = _transitionBuffer + 1;
            SelectedIndex++;
        }
        else if (_transitionBuffer < 0)
        {
            _transitionBuffer++;
            _animationSpeedMultiplier = -_transitionBuffer + 1;
            SelectedIndex--;
        }
    }

    private void AnimateTransition(Direction direction)
    {
        _isAnimationInProgress = true;

        _direction = direction;
        // Dividing a TimeSpan by the int multiplier; the multiplier is never below 1 here.
        _verticalAnimation.Duration = new Duration(AnimationDuration / _animationSpeedMultiplier);
        // Starts from the real scroll position so a run that follows a resize or seek does not
        // jump.
        _verticalAnimation.From = ScrollViewer.HorizontalOffset;
        _verticalAnimation.To = CalculateAnimationToValue(direction);

        _storyboard.Begin();
    }

    private double CalculateAnimationToValue(Direction direction)
    {
        var offset = direction switch
        {
            Direction.Left => 0.0,
            Direction.Right => 2d * _uc.ActualWidth,
            _ => throw new NotSupportedException()
        };
        return offset;
    }

    [MemberNotNull(nameof(_verticalAnimation), nameof(_storyboard))]
    private void InitializeAnimation()
    {
        _verticalAnimation = new DoubleAnimation
        {
            Duration = new Duration(AnimationDuration / _animationSpeedMultiplier)
        };
        _storyboard = new Storyboard();
        _storyboard.Children.Add(_verticalAnimation);
        Storyboard.SetTarget(_verticalAnimation, this);
        Storyboard.SetTargetProperty(_verticalAnimation, new PropertyPath(HorizontalOffsetProperty));
        _storyboard.Completed += Storyboard_Completed;
    }

    private void Storyboard_Completed(object sender, EventArgs e)
    {
        _isAnimationInProgress = false;

        // The panels are rebuilt around the new index, then the view snaps back to the middle
        // panel so the next slide can go either way.
        FillSlidingBannerContent();

        HorizontalOffset = 1d * _uc.ActualWidth;
        ScrollViewer.ScrollToHorizontalOffset(1d * _uc.ActualWidth);

        if (Items.Count == 0)
        {
            return;
        }

        // Leftover queued steps chain straight into another animation; only an empty queue resumes
        // auto-advance and normal speed.
        if (_transitionBuffer != 0)
        {
            _transitionQueueTimer.Start();
        }
        else
        {
            RestartNextSlideTimer();
            _animationSpeedMultiplier = 1;
        }
    }

    private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (_isAnimationInProgress)
        {
            // Retargets the running slide for the new width and resumes at the same elapsed time
            // so the transition does not restart.
            _storyboard.Stop();
            _verticalAnimation.From = e.NewSize.Width;
            _verticalAnimation.To = CalculateAnimationToValue(_direction);
            var time = _storyboard.GetCurrentTime();
            _storyboard.Begin();
            _storyboard.SeekAlignedToLastTick(time);
        }
        else
        {
            ScrollViewer?.ScrollToHorizontalOffset(1.0 * e.NewSize.Width);
        }
    }

    private int ComputeSelectedIndex(int value)
    {
        // Lets index 0 be set even when there are no items, where the modulo below would throw.
        if (value == 0)
        {
            return 0;
        }

        // C# remainder keeps the sign of the dividend, so -1 % 4 is -1; adding the count gives 3.
        var index = value % Items.Count;

        if (index < 0)
        {
            index += Items.Count;
        }

        return index;
    }

    private void Uc_Loaded(object sender, RoutedEventArgs e)
    {
        if (!DesignerHelper.IsInDesignMode())
        {
            // The template part is only looked up outside the designer; in design mode
            // ScrollViewer stays null.
            ScrollViewer = (ScrollViewer)Template.FindName("_scrollViewer", this);
            ScrollViewer.ScrollToHorizontalOffset(1.0 * _uc.ActualWidth);
        }

        _animateNextTimer.Start();
        FillSlidingBannerContent();
    }
    
    private void TransitionQueueTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        ExecuteDispatcherInvokeSafely(() => ProcessTransitionQueue());
    }

    private void AnimateNextTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        // Ticks during an animation are dropped so the automatic advance never stacks on a running
        // slide.
        if (_isAnimationInProgress)
        {
            return;
        }

        ExecuteDispatcherInvokeSafely(() => QueueTransitionOffset(1));
    }

    private void ExecuteDispatcherInvokeSafely(Action action)
    {
        try
        {
            // Timer callbacks run on pool threads; Invoke marshals to the UI thread and throws
            // TaskCanceledException when the dispatcher shuts down, which is swallowed.
            Dispatcher.Invoke(action);
        }
        catch (TaskCanceledException)
        {
        }
    }

    private void Uc_Unloaded(object sender, RoutedEventArgs e)
    {
        _animateNextTimer.Stop();
        _transitionQueueTimer.Stop();
    }

    private void CarousalScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        if (e.Handled) return;
        // The wheel and key events are swallowed so the hidden scroll bar cannot be moved by the
        // user, then re-raised on the parent so outer scrolling and shortcuts still work.
        e.Handled = true;

        var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
        {
            RoutedEvent = MouseWheelEvent,
            Source = sender
        };
        var parent = ((Control)sender).Parent as UIElement;
        parent?.RaiseEvent(eventArg);
    }

    private void CarousalScrollViewer_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Handled) return;
        e.Handled = true;
        var eventArg = new KeyEventArgs(e.KeyboardDevice, e.InputSource, e.Timestamp, e.Key)
        {
            RoutedEvent = KeyDownEvent,
            Source = sender
        };
        var parent = ((Control)sender).Parent as UIElement;
        parent?.RaiseEvent(eventArg);
    }

    private void Dispatcher_ShutdownStarted(object? sender, EventArgs e)
    {
        _animateNextTimer.Stop();
        _transitionQueueTimer.Stop();
    }

    /// <summary>
    /// Stop then Start restarts the full interval instead of keeping the time already elapsed.
    /// </summary>
    private void RestartNextSlideTimer()
    {
        _animateNextTimer.Stop();
        _animateNextTimer.Start();
    }
}
