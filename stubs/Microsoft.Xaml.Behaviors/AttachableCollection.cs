// Stands in for Microsoft.Xaml.Behaviors.Wpf (BehaviorCollection, TriggerCollection, TriggerActionCollection):
// the items of a collection are attached to the element the collection is attached to.
using System.Collections.Specialized;
using System.Windows;

namespace Microsoft.Xaml.Behaviors;

public abstract class AttachableCollection<T> : FreezableCollection<T>, IAttachedObject where T : DependencyObject
{
    private readonly List<T> _attachedItems = new();
    private DependencyObject? _associatedObject;

    internal AttachableCollection()
    {
        ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
    }

    public void Attach(DependencyObject dependencyObject)
    {
        if (ReferenceEquals(dependencyObject, _associatedObject)) return;

        Detach();
        _associatedObject = dependencyObject;
        foreach (var item in this) AttachItem(item);
    }

    public void Detach()
    {
        foreach (var item in _attachedItems) ((IAttachedObject)item).Detach();
        _attachedItems.Clear();
        _associatedObject = null;
    }

    private void AttachItem(T item)
    {
        if (_associatedObject == null) return;

        ((IAttachedObject)item).Attach(_associatedObject);
        _attachedItems.Add(item);
    }

    private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // A reset (Clear) names no old items, so the attached items no longer in the collection are detached.
        foreach (var item in _attachedItems.Where(item => !Contains(item)).ToArray())
        {
            ((IAttachedObject)item).Detach();
            _attachedItems.Remove(item);
        }

        foreach (var item in this.Where(item => !_attachedItems.Contains(item)).ToArray()) AttachItem(item);
    }
}

public sealed class BehaviorCollection : AttachableCollection<Behavior>
{
    protected override Freezable CreateInstanceCore() => new BehaviorCollection();
}

public sealed class TriggerCollection : AttachableCollection<TriggerBase>
{
    protected override Freezable CreateInstanceCore() => new TriggerCollection();
}

public sealed class TriggerActionCollection : AttachableCollection<TriggerAction>
{
    protected override Freezable CreateInstanceCore() => new TriggerActionCollection();
}
