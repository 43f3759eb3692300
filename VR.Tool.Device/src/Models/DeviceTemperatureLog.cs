/*
 * Pairs named temperature series from sensors with named fan-speed series.
 */
namespace VR.Tool.Device.Models;

public record DeviceTemperatureLog(MeasurementSeries[] SensorsTemperatures, MeasurementSeries[] FansSpeed);
