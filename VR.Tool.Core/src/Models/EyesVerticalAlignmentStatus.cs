namespace VR.Tool.Core.Models;

/// <summary>
/// Progress of the vertical eye alignment: the largest and the current offset and the time left.
/// </summary>
public record EyesVerticalAlignmentStatus(double Max, double Current, long TimeLeft);
