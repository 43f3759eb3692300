/*
 * One timestamp with several values, each keyed by name.
 */
namespace VR.Tool.Device.Models;

public record MeasurementMultiSample(DateTime SampleTime, Dictionary<string, double> Samples);
