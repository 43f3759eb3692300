// Stands in for Microsoft.Xaml.Behaviors.Wpf (Interaction): the attached Behaviors and Triggers of an element.
using System.Windows;

namespace Microsoft.Xaml.Behaviors;

public static class Interaction
{
    private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached("ShadowBehaviors",
        typeof(BehaviorCollection), typeof(Interaction), new FrameworkPropertyMetadata(OnCollectionChanged));

    private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached("ShadowTriggers",
        typeof(TriggerCollection), typeof(Interaction), new FrameworkPropertyMetadata(OnCollectionChanged));

    public static BehaviorCollection GetBehaviors(DependencyObject obj) => GetOrCreate<BehaviorCollection>(obj, BehaviorsProperty);

    public static TriggerCollection GetTriggers(DependencyObject obj) => GetOrCreate<TriggerCollection>(obj, TriggersProperty);

    private static T GetOrCreate<T>(DependencyObject obj, DependencyProperty property) where T : Freezable, new()
    {
        if (obj.GetValue(property) is T collection) return collection;

        collection = new T();
        obj.SetValue(property, collection);
        return collection;
    }

    private static void OnCollectionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        (e.OldValue as IAttachedObject)?.Detach();
        (e.NewValue as IAttachedObject)?.Attach(obj);
    }
}
