// Stands in for Microsoft.Xaml.Behaviors.Wpf (TriggerBase, EventTrigger, TriggerAction, InvokeCommandAction):
// a trigger runs its actions when the named event of its element is raised.
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Microsoft.Xaml.Behaviors;

[ContentProperty(nameof(Actions))]
public abstract class TriggerBase : Animatable, IAttachedObject
{
    private static readonly DependencyPropertyKey ActionsPropertyKey = DependencyProperty.RegisterReadOnly(nameof(Actions),
        typeof(TriggerActionCollection), typeof(TriggerBase), new FrameworkPropertyMetadata());

    internal TriggerBase()
    {
        SetValue(ActionsPropertyKey, new TriggerActionCollection());
    }

    public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsPropertyKey.DependencyProperty);

    protected DependencyObject? AssociatedObject { get; private set; }

    public void Attach(DependencyObject dependencyObject)
    {
        if (ReferenceEquals(dependencyObject, AssociatedObject)) return;

        AssociatedObject = dependencyObject;
        Actions.Attach(dependencyObject);
        OnAttached();
    }

    public void Detach()
    {
        if (AssociatedObject == null) return;

        OnDetaching();
        Actions.Detach();
        AssociatedObject = null;
    }

    protected virtual void OnAttached()
    {
    }

    protected virtual void OnDetaching()
    {
    }

    protected void InvokeActions(object? parameter)
    {
        foreach (var action in Actions) action.Invoke(parameter);
    }
}

public class EventTrigger : TriggerBase
{
    private static readonly MethodInfo OnEventMethod =
        typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance)!;

    private EventInfo? _event;
    private Delegate? _handler;

    public string EventName { get; set; } = "Loaded";

    protected override void OnAttached()
    {
        _event = AssociatedObject!.GetType().GetEvent(EventName)
                 ?? throw new ArgumentException($"{AssociatedObject.GetType().Name} has no event {EventName}.");
        _handler = Delegate.CreateDelegate(_event.EventHandlerType!, this, OnEventMethod);
        _event.AddEventHandler(AssociatedObject, _handler);
    }

    protected override void OnDetaching()
    {
        _event?.RemoveEventHandler(AssociatedObject, _handler);
        _event = null;
        _handler = null;
    }

    protected override Freezable CreateInstanceCore() => new EventTrigger();

    private void OnEvent(object sender, EventArgs eventArgs) => InvokeActions(eventArgs);
}

public abstract class TriggerAction : Animatable, IAttachedObject
{
    protected DependencyObject? AssociatedObject { get; private set; }

    public void Attach(DependencyObject dependencyObject) => AssociatedObject = dependencyObject;

    public void Detach() => AssociatedObject = null;

    internal void Invoke(object? parameter)
    {
        if (AssociatedObject != null) InvokeCore(parameter);
    }

    protected abstract void InvokeCore(object? parameter);
}

public sealed class InvokeCommandAction : TriggerAction
{
    public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command),
        typeof(ICommand), typeof(InvokeCommandAction));

    public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(nameof(CommandParameter),
        typeof(object), typeof(InvokeCommandAction));

    public ICommand? Command
    {
        get => (ICommand?)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object? CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    protected override void InvokeCore(object? parameter)
    {
        if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
    }

    protected override Freezable CreateInstanceCore() => new InvokeCommandAction();
}
