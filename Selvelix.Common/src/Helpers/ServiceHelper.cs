/*
 * Sets Windows service recovery actions by running "sc failure" and checking its exit code. Three
 * optional failure actions are each rendered as type/delay text. They are joined with slashes into
 * the actions= argument, along with a reset period in seconds.
 */
using System;
using System.Diagnostics;
using Selvelix.Common.Enums;
using Selvelix.Common.Models;

namespace Selvelix.Common.Helpers;

public static class ServiceHelper
{
    /// <summary>
    ///     This method sets the recovery options for given service (does same as sc failure command)
    ///     Microsoft's doc about the command: https://msdn.microsoft.com/en-us/library/windows/desktop/ms682508(v=vs.85).aspx
    /// </summary>
    /// <param name="serviceName"></param>
    /// <param name="resetFailCountAfter">After how much time the fail count should be reseted</param>
    /// <param name="firstFailureAction"></param>
    /// <param name="secondFailureAction"></param>
    /// <param name="subsequentFailureActions"></param>
    public static void SetRecoveryOptions(string serviceName, TimeSpan? resetFailCountAfter = null,
        FailureAction? firstFailureAction = null,
        FailureAction? secondFailureAction = null,
        FailureAction? subsequentFailureActions = null)
    {
        // Example: two Restart actions after one minute and a null third action give
        // "restart/60000/restart/60000//".
        var failureActions = string.Join("/",
            ConvertFailureAction(firstFailureAction),
            ConvertFailureAction(secondFailureAction),
            ConvertFailureAction(subsequentFailureActions));

        int exitCode;

        using (var process = new Process())
        {
            var startInfo = process.StartInfo;
            startInfo.FileName = "sc";
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // A null reset period passes 0. Otherwise the double TotalSeconds is interpolated, so
            // a period of one day gives 86400.
            var resetFailCountAfterSec =
                resetFailCountAfter == null ? 0 : resetFailCountAfter.Value.TotalSeconds;
            // Each token is added to ArgumentList separately, so "reset=" and its value reach sc
            // as two arguments, as that command's syntax requires.
            startInfo.ArgumentList.Add("failure");
            startInfo.ArgumentList.Add(serviceName);
            startInfo.ArgumentList.Add("reset=");
            startInfo.ArgumentList.Add($"{resetFailCountAfterSec}");
            startInfo.ArgumentList.Add("actions=");
            startInfo.ArgumentList.Add(failureActions);
            process.Start();
            process.WaitForExit();
            exitCode = process.ExitCode;
        }

        // Any nonzero exit code from sc raises an InvalidOperationException with no message.
        if (exitCode != 0)
        {
            throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Null and TakeNoAction both become "/". The other types become the action name followed by
    /// the interval in milliseconds, so Restart after 30 seconds gives "restart/30000". Any other
    /// type throws.
    /// </summary>
    private static string ConvertFailureAction(FailureAction? failureAction)
    {
        if (failureAction == null)
        {
            return "/";
        }

        switch (failureAction.Type)
        {
            case FailureActionType.TakeNoAction:
                return "/";
            case FailureActionType.Reboot:
                return $"reboot/{failureAction.Interval.TotalMilliseconds}";
            case FailureActionType.Restart:
                return $"restart/{failureAction.Interval.TotalMilliseconds}";
            case FailureActionType.Run:
                return $"run/{failureAction.Interval.TotalMilliseconds}";
            default:
                throw new InvalidOperationException();
        }
    }
}
