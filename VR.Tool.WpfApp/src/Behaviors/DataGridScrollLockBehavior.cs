/*
 * Keeps a DataGrid scrolled to its last row whenever its items source reports a change, unless
 * IsScrollLockEnabled is true. The handler is added to the source's CollectionChanged on attach
 * and removed on detach. The grid's ItemsSource must therefore be an INotifyCollectionChanged at
 * both points, and the cast result is passed to Guard before use.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Xaml.Behaviors;
using Selvelix.Common;

namespace VR.Tool.WpfApp.Behaviors;

public class DataGridScrollLockBehavior : Behavior<DataGrid>
{
    public static readonly DependencyProperty IsScrollLockEnabledProperty =
        DependencyProperty.Register(nameof(IsScrollLockEnabled), typeof(bool), typeof(DataGridScrollLockBehavior));

    public bool IsScrollLockEnabled
    {
        get => (bool)GetValue(IsScrollLockEnabledProperty);
        set => SetValue(IsScrollLockEnabledProperty, value);
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        // The cast yields null when ItemsSource is unset or does not raise change notifications.
        var itemSource = AssociatedObject.ItemsSource as INotifyCollectionChanged;

        Guard.IsNotNullInContext(itemSource, nameof(itemSource));
        
        itemSource!.CollectionChanged += ItemSource_CollectionChanged;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();

        var itemSource = AssociatedObject.ItemsSource as INotifyCollectionChanged;

        Guard.IsNotNullInContext(itemSource, nameof(itemSource));
        
        itemSource!.CollectionChanged -= ItemSource_CollectionChanged;
    }

    private void ItemSource_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // When this is true, the user keeps the current scroll position and no scroll is queued.
        if (IsScrollLockEnabled)
            return;

        // The scroll is queued at ContextIdle so the grid has processed the change and generated
        // rows for new items before it scrolls.
        AssociatedObject.Dispatcher.BeginInvoke(ScrollToLastItem, DispatcherPriority.ContextIdle);
    }

    private void ScrollToLastItem()
    {
        // This avoids indexing Count - 1 = -1 after a Clear or the removal of the last item.
        if (!AssociatedObject.Items.IsEmpty)
            AssociatedObject.ScrollIntoView(AssociatedObject.Items[AssociatedObject.Items.Count - 1]);
    }
}
