/*
 * Groups three sensor results, accelerometer, gyro and magneto, each starting as a new empty
 * instance.
 */
namespace VR.Tool.WpfApp.ViewModels.FullTool;

public sealed class BoardResultViewModel
{
    public SensorResultViewModel Accelerometer { get; set; } = new();
    public SensorResultViewModel Gyro { get; set; } = new();
    public SensorResultViewModel Magneto { get; set; } = new();
}
