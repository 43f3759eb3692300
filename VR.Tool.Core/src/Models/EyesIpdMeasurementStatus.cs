namespace VR.Tool.Core.Models;

/// <summary>
/// The last IPD measured by the eye tracking and how sure the runtime is of it.
/// </summary>
public record EyesIpdMeasurementStatus(double Ipd, double Confidence);
