namespace VR.Tool.Common;

/// <summary>
/// A service that has background work or subscriptions to end when the tool shuts down.
/// </summary>
public interface ITerminator
{
    Task TerminateAsync();
}
