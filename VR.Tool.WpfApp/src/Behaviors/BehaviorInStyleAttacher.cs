/*
 * Lets a style setter supply a list of behaviors to every element it styles. Each element receives
 * its own clones of the listed behaviors, and they are added once the element is initialized.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace VR.Tool.WpfApp.Behaviors;

public static class BehaviorInStyleAttacher
{
    /// <summary>
    /// The default is null. Setting the list, usually from a style setter, triggers
    /// OnBehaviorsChanged.
    /// </summary>
    public static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached("Behaviors",
        typeof(IEnumerable<Behavior>), typeof(BehaviorInStyleAttacher), new UIPropertyMetadata(null, OnBehaviorsChanged));

    public static IEnumerable<Behavior> GetBehaviors(DependencyObject dependencyObject)
    {
        return (IEnumerable<Behavior>)dependencyObject.GetValue(BehaviorsProperty);
    }

    public static void SetBehaviors(DependencyObject dependencyObject, IEnumerable<Behavior> value)
    {
        dependencyObject.SetValue(BehaviorsProperty, value);
    }

    private static void OnBehaviorsChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
    {
        // A null or non-behavior value does nothing, so clearing the property leaves any attached
        // behaviors in place.
        if (e.NewValue is not IEnumerable<Behavior> newBehaviorCollection) return;
        // An uninitialized element waits for Initialized, so behaviors declared on the element
        // itself are already present when the Count check below runs.
        if (depObj is FrameworkElement { IsInitialized: false } fe)
        {
            fe.Initialized += (sender, args) => { AttachBehaviors(depObj, newBehaviorCollection); };
        }
        else
        {
            AttachBehaviors(depObj, newBehaviorCollection);
        }
    }

    private static void AttachBehaviors(DependencyObject depObj, IEnumerable<Behavior> newBehaviorCollection)
    {
        var collection = Interaction.GetBehaviors(depObj);
        // An element that already has any behavior keeps its own set and gets none of the listed
        // ones.
        if (collection.Count != 0) return;
        foreach (var behavior in newBehaviorCollection)
        {
            // The list can be shared by many styled elements, so each element gets a clone rather
            // than the shared instance.
            var clonedBehavior = behavior.Clone() as Behavior;
            collection.Add(clonedBehavior);
        }
    }
}
