/*
 * Runs an asynchronous action, given as a Func<Task>, while waiting for a reconnect.
 */
using System.Threading.Tasks;

namespace VR.Tool.WpfApp.Providers;

public interface IWaitForReconnectDialogProvider
{
    Task WaitForReconnectAsync(Func<Task> actionTask);
}
