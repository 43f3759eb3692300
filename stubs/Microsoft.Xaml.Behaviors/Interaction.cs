// Stand-in for Microsoft.Xaml.Behaviors.Wpf, written from what the app's XAML uses: the behaviours and triggers
// of an element.
using System.Collections.Specialized;
using System.Windows;

namespace Microsoft.Xaml.Behaviors;

internal interface IAttachable
{
    void Attach(DependencyObject element);

    void Detach();
}

public static class Interaction
{
    // Named apart from "Behaviors" and "Triggers", so XAML fills the collections through GetBehaviors and
    // GetTriggers. Being property values of the element, the collections hand its DataContext to their items.
    private static readonly DependencyProperty BehaviorCollectionProperty = DependencyProperty.RegisterAttached(
        "BehaviorCollection", typeof(AttachedCollection<Behavior>), typeof(Interaction));

    private static readonly DependencyProperty TriggerCollectionProperty = DependencyProperty.RegisterAttached(
        "TriggerCollection", typeof(AttachedCollection<EventTrigger>), typeof(Interaction));

    public static AttachedCollection<Behavior> GetBehaviors(DependencyObject element) =>
        GetCollection<Behavior>(element, BehaviorCollectionProperty);

    public static AttachedCollection<EventTrigger> GetTriggers(DependencyObject element) =>
        GetCollection<EventTrigger>(element, TriggerCollectionProperty);

    private static AttachedCollection<T> GetCollection<T>(DependencyObject element, DependencyProperty property)
        where T : DependencyObject
    {
        if (element.GetValue(property) is not AttachedCollection<T> collection)
        {
            collection = new AttachedCollection<T>(element);
            element.SetValue(property, collection);
        }

        return collection;
    }
}

/// <summary>
/// Attaches each item to the element when it is added, and detaches it when it is removed.
/// </summary>
public sealed class AttachedCollection<T> : FreezableCollection<T> where T : DependencyObject
{
    internal AttachedCollection(DependencyObject element)
    {
        ((INotifyCollectionChanged)this).CollectionChanged += (_, e) =>
        {
            foreach (IAttachable item in e.OldItems ?? Array.Empty<T>())
            {
                item.Detach();
            }

            foreach (IAttachable item in e.NewItems ?? Array.Empty<T>())
            {
                item.Attach(element);
            }
        };
    }
}
