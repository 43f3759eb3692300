/*
 * Pairs the sensor and fan temperature samples, and either of them may be null.
 */
namespace VR.Tool.Device.Models;

public record DeviceTemperature(MeasurementMultiSample? SensorsTemperature, MeasurementMultiSample? FansTemperature);
