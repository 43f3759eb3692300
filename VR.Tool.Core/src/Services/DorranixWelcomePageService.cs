/*
 * Holds a welcome-page-shown flag and raises WelcomePageShown on every assignment, including one
 * that leaves the value unchanged and one that sets it to false.
 */
using System;
using VR.Tool.Core.Interfaces;

namespace VR.Tool.Core.Services;

public class DorranixWelcomePageService : IDorranixWelcomePageService
{
    public event EventHandler? WelcomePageShown;

    private bool _isWelcomePageShown;
    public bool IsWelcomePageShown
    {
        get => _isWelcomePageShown;
        set
        {
            _isWelcomePageShown = value;
            WelcomePageShown?.Invoke(this, EventArgs.Empty);
        }
    }
}
