namespace VR.Tool.WpfApp.Exceptions;

/// <summary>
/// The installed Ultraleap runtime or its bundled installer has no version that can be compared.
/// </summary>
public class UnableToDeterminateUltraleapVersionException : Exception
{
    public UnableToDeterminateUltraleapVersionException(string message) : base(message)
    {
    }
}
