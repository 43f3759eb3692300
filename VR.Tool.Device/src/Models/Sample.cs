/*
 * A single value recorded at a point in time.
 */
namespace VR.Tool.Device.Models;

public record Sample(DateTime SampleTime, double Value);
