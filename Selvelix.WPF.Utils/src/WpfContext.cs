/*
 * Implements IContext by running actions on a WPF Dispatcher, by default the current
 * application's. Invoke blocks until the action has run and returns its result. BeginInvoke queues
 * the action and returns at once.
 */
using System;
using System.Windows.Threading;
using Application = System.Windows.Application;
using Action = System.Action;

namespace Selvelix.WPF.Utils;

public sealed class WpfContext : IContext
{
    private readonly Dispatcher _dispatcher;

    public WpfContext() : this(Application.Current.Dispatcher)
    {
    }

    public WpfContext(Dispatcher dispatcher)
    {
        _dispatcher = dispatcher;
    }

    public void Invoke(Action action)
    {
        _dispatcher.Invoke(action);
    }

    public TResult Invoke<TResult>(Func<TResult> action)
    {
        return _dispatcher.Invoke(action);
    }

    public void BeginInvoke(Action action)
    {
        _dispatcher.BeginInvoke(action);
    }
}
