/*
 * Immutable event data reporting an enabled or disabled state.
 */
using System;

namespace VR.Tool.Core.Services;

public class IsEnabledEventArgs : EventArgs
{
    public IsEnabledEventArgs(bool isEnabled)
    {
        IsEnabled = isEnabled;
    }

    public bool IsEnabled { get; }
}
