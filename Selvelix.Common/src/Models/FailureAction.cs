/*
 * Pairs a FailureActionType with a time interval; both can be set at construction or afterwards.
 */
using Selvelix.Common.Enums;
using System;

namespace Selvelix.Common.Models;

public sealed class FailureAction
{
    public FailureAction()
    {
    }

    public FailureAction(FailureActionType type, TimeSpan interval)
    {
        Type = type;
        Interval = interval;
    }

    public FailureActionType Type { get; set; }

    public TimeSpan Interval { get; set; }
}
