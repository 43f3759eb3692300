/*
 * Wraps an action and an optional parameterless predicate as a WPF ICommand whose availability
 * CommandManager re-queries.
 */
using System;
using System.Windows.Input;

namespace Selvelix.WPF.Utils.Commands;

/// <summary>
/// Runs the given action; without a predicate it can always execute.
/// </summary>
public class RelayCommand : IRelayCommand
{
    private readonly Action<object> _execute;
    private readonly Func<bool>? _canExecute;

    public RelayCommand(Action<object> execute, Func<bool>? canExecute = null)
    {
        _execute = execute;
        _canExecute = canExecute;
    }

    /// <summary>
    /// Handlers go to CommandManager.RequerySuggested, which WPF raises on input and focus changes
    /// and which holds its handlers weakly.
    /// </summary>
    public event EventHandler? CanExecuteChanged
    {
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }

    public bool CanExecute(object? parameter)
    {
        return _canExecute?.Invoke() ?? true;
    }

    public void Execute(object? parameter)
    {
        // The parameter is passed on even when it is null.
        _execute(parameter!);
    }

    public void RaiseCanExecuteChanged()
    {
        CommandManager.InvalidateRequerySuggested();
    }
}
