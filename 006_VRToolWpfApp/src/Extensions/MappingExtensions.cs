using VR.Tool.Device.Models;
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.Extensions;

public static class MappingExtensions
{
    /// <summary>
    /// Each sensor result is mapped through the SensorResultModel overload below.
    /// </summary>
    public static BoardResultViewModel ToViewModel(this BoardResultModel source)
    {
        return new BoardResultViewModel
        {
            Accelerometer = source.Acc.ToViewModel(),
            Gyro = source.Gyro.ToViewModel(),
            Magneto = source.Mag.ToViewModel()
        };
    }

    public static SensorResultViewModel ToViewModel(this SensorResultModel source)
    {
        return new SensorResultViewModel
        {
            Text = source.Text
        };
    }
}
