// Stands in for Microsoft.Xaml.Behaviors.Wpf (Behavior, Behavior<T>): a behaviour attaches to one element at a time.
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors;

internal interface IAttachedObject
{
    void Attach(DependencyObject dependencyObject);

    void Detach();
}

public abstract class Behavior : Animatable, IAttachedObject
{
    private readonly Type _associatedType;
    private DependencyObject? _associatedObject;

    internal Behavior(Type associatedType)
    {
        _associatedType = associatedType;
    }

    protected DependencyObject? AssociatedObject => _associatedObject;

    public void Attach(DependencyObject dependencyObject)
    {
        if (ReferenceEquals(dependencyObject, _associatedObject)) return;
        if (_associatedObject != null)
            throw new InvalidOperationException("A behavior can be attached to one element only.");
        if (!_associatedType.IsInstanceOfType(dependencyObject))
            throw new InvalidOperationException($"{GetType().Name} can only be attached to a {_associatedType.Name}.");

        WritePreamble();
        _associatedObject = dependencyObject;
        WritePostscript();
        OnAttached();
    }

    public void Detach()
    {
        if (_associatedObject == null) return;

        OnDetaching();
        WritePreamble();
        _associatedObject = null;
        WritePostscript();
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
    protected Behavior() : base(typeof(T))
    {
    }

    protected new T AssociatedObject => (T)base.AssociatedObject!;
}
