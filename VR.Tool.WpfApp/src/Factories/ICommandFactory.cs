/*
 * Builds RuntimeRunningCommand instances from an execute action and an optional can-execute
 * predicate, which defaults to null.
 */
using VR.Tool.WpfApp.Commands;

namespace VR.Tool.WpfApp.Factories;

public interface ICommandFactory
{
	RuntimeRunningCommand CreateRuntimeRunningCommand(Action<object?> action, Func<bool>? func = null);
}
