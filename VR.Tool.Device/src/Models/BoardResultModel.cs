/*
 * Groups the Acc, Gyro and Mag results of one board: IsSuccessful needs all three to succeed, and
 * SetStep writes the same step to each.
 */
namespace VR.Tool.Device.Models;

public class BoardResultModel
{
    public SensorResultModel Acc { get; set; }
    public SensorResultModel Gyro { get; set; }
    public SensorResultModel Mag { get; set; }

    public bool IsSuccessful => Acc.IsSuccessful && Mag.IsSuccessful && Gyro.IsSuccessful;

    public void SetStep(int step)
    {
        Acc.Step = step;
        Mag.Step = step;
        Gyro.Step = step;
    }
}
