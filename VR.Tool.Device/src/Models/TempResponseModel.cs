/*
 * Temperature readings for the CPU, the IMUs, the sensors and the fans, plus log data and events.
 */
namespace VR.Tool.Device.Models;

public class TempResponseModel
{
    public const int MinTemperature = 25;

    public double? Cpu { get; set; }

    public double? ImuCb { get; set; }

    public double? ImuLe { get; set; }

    public double? ImuRe { get; set; }

    public TempResponseValuesModel[] Sensors { get; set; } = Array.Empty<TempResponseValuesModel>();

    public TempResponseValuesModel[] Fans { get; set; } = Array.Empty<TempResponseValuesModel>();

    /// <summary>
    /// Passes only if every sensor reads at least 25. A null Value compares false and fails the
    /// check, while an empty Sensors array passes.
    /// </summary>
    public bool IsSuccessful => this.Sensors.All(c => c.Value >= MinTemperature);

    public LogDataModel[] LogData { get; set; } = Array.Empty<LogDataModel>();

    public TempEventModel[] Events { get; set; } = Array.Empty<TempEventModel>();
}
