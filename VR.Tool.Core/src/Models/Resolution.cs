/*
 * Record of an optional height and width; either may be null.
 */
namespace VR.Tool.Core.Models;

public record Resolution(long? Height, long? Width);
