// Stand-in for Microsoft.Xaml.Behaviors.Wpf, written from what the app's XAML uses: a trigger runs its command
// actions when the named event of its element is raised.
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Xaml.Behaviors;

public sealed class EventTrigger : FreezableCollection<InvokeCommandAction>, IAttachable
{
    private static readonly MethodInfo OnEventMethod =
        typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance)!;

    private DependencyObject? _element;
    private EventInfo? _event;
    private Delegate? _handler;

    /// <summary>
    /// The default here is an empty string, while the library's EventName defaults to Loaded.
    /// </summary>
    public string EventName { get; set; } = "";

    void IAttachable.Attach(DependencyObject element)
    {
        _element = element;
        _event = element.GetType().GetEvent(EventName)!;
        _handler = Delegate.CreateDelegate(_event.EventHandlerType!, this, OnEventMethod);
        _event.AddEventHandler(element, _handler);
    }

    void IAttachable.Detach()
    {
        _event!.RemoveEventHandler(_element, _handler);
        _element = null;
    }

    /// <summary>
    /// The event arguments reach no action here, while the library's InvokeCommandAction can hand
    /// them to the command.
    /// </summary>
    private void OnEvent(object sender, EventArgs eventArgs)
    {
        foreach (var action in this)
        {
            action.Invoke();
        }
    }
}

public sealed class InvokeCommandAction : Freezable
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

    internal void Invoke()
    {
        if (Command?.CanExecute(CommandParameter) == true)
        {
            Command.Execute(CommandParameter);
        }
    }

    protected override Freezable CreateInstanceCore() => new InvokeCommandAction();
}
