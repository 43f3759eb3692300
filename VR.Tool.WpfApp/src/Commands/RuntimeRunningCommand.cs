/*
 * A command that is executable only while the system service reports the runtime as running, and,
 * if a predicate is given, only while that predicate also returns true. The running state is read
 * once at construction. After that it is refreshed from the service's process-info notifications,
 * each of which asks WPF to re-query CanExecute.
 */
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Services;
using VR.Tool.WpfApp.Extensions;

namespace VR.Tool.WpfApp.Commands;

public class RuntimeRunningCommand : IRelayCommand
{
    private readonly Action<object> _action;
    private readonly Func<bool>? _function;
    private readonly ISystemService _systemService;
    private bool _isRuntimeRunning;

    public RuntimeRunningCommand(ISystemService systemService, Action<object> action, Func<bool>? function = null)
    {
        _systemService = systemService;
        _action = action;
        _function = function;

        _systemService.NotificationProcessInfoChanged += SystemService_NotificationProcessInfoChanged;
        // Reading the initial state here makes CanExecute correct before the first notification
        // arrives.
        _isRuntimeRunning = _systemService.GetRunningApplicationInfo().IsRuntimeRunning();
    }

    public event EventHandler? CanExecuteChanged
    {
        // Routing through CommandManager lets InvalidateRequerySuggested reach every control bound
        // to this command.
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }

    public bool CanExecute(object? parameter)
    {
        // Example: a predicate that returns true while the runtime is stopped gives false. With no
        // predicate, the running flag alone decides.
        return _function != null ? _function() && _isRuntimeRunning : _isRuntimeRunning;
    }

    public void Execute(object? parameter)
    {
        _action(parameter!);
    }

    public void RaiseCanExecuteChanged()
    {
        CommandManager.InvalidateRequerySuggested();
    }

    private void SystemService_NotificationProcessInfoChanged(object? sender, NotificationProcessInfoChangedEventArgs e)
    {
        _isRuntimeRunning = e.ApplicationInfo.IsRuntimeRunning();

        RaiseCanExecuteChanged();
    }
}
