namespace VR.Tool.WpfApp.Exceptions;

/// <summary>
/// The display direct mode did not reach the requested state; CurrentState is the state read back.
/// </summary>
public class SetDirectModeException : Exception
{
    public SetDirectModeException(bool currentState)
        : base($"Display direct mode could not be changed; it is {(currentState ? "enabled" : "disabled")}.")
    {
        CurrentState = currentState;
    }

    public bool CurrentState { get; }
}
