/*
 * Kills every local process with the given name, where the name has no .exe extension.
 */
using System.Diagnostics;

namespace Selvelix.Common.Helpers;

public static class ProcessHelper
{
    public static void KillAll(string name)
    {
        var processes = Process.GetProcessesByName(name);
        foreach (var process in processes)
        {
            process.Kill();
        }
    }
}
