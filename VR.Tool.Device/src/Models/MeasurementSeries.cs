/*
 * A named series of timestamped samples, such as one sensor's readings.
 */
namespace VR.Tool.Device.Models;

public record MeasurementSeries(string Name, Sample[] Measurements);
