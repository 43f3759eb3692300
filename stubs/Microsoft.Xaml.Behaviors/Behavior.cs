// Stand-in for Microsoft.Xaml.Behaviors.Wpf, written from what the app's behaviours use: a behaviour is attached
// to the element whose Interaction.Behaviors holds it.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors;

public abstract class Behavior : Freezable, IAttachable
{
    protected DependencyObject? AssociatedObject { get; private set; }

    void IAttachable.Attach(DependencyObject element)
    {
        AssociatedObject = element;
        OnAttached();
    }

    void IAttachable.Detach()
    {
        OnDetaching();
        AssociatedObject = null;
    }

    protected virtual void OnAttached()
    {
    }

    protected virtual void OnDetaching()
    {
    }

    protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType())!;
}

public abstract class Behavior<T> : Behavior where T : DependencyObject
{
    protected new T AssociatedObject => (T)base.AssociatedObject!;
}
