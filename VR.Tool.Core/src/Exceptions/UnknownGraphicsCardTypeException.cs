/*
 * Exception type that has only a parameterless constructor, so it always carries the default
 * message.
 */
namespace VR.Tool.Core.Exceptions;

public class UnknownGraphicsCardTypeException : Exception {
    public UnknownGraphicsCardTypeException() { }
}
