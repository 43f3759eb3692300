/*
 * Subscribes to a register's ValueChanged weakly, so the register does not keep the handler's
 * owner alive.
 */
using System.Windows;
using VR.Tool.Core.Models.Registers;

namespace VR.Tool.WpfApp.Extensions;

public static class RegisterExtensions
{
    public static void RegisterWeakEventHandler<T>(this IRegister<T> register, EventHandler<EventArgs> eventHandler)
    {
        WeakEventManager<IRegister<T>, EventArgs>.AddHandler(register, nameof(IRegister<T>.ValueChanged), eventHandler);
    }
}
