/*
 * Exception type whose message constructors take non-nullable strings, unlike the sibling
 * exception types.
 */
namespace VR.Tool.Core.Exceptions;

public class VRGlhException : Exception
{
    public VRGlhException() { }

    public VRGlhException(string message) : base(message) { }

    public VRGlhException(string message, Exception inner) : base(message, inner) { }
}
