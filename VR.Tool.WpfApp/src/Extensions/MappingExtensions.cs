/*
 * Maps device, audio and peripheral models into the app's view models and records. Each method
 * builds one new object from the source's fields without changing the source; BoardResultModel's
 * three sensor parts are each mapped through another ToViewModel call.
 */
using NAudio.CoreAudioApi;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.WpfApp.Models;
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.Extensions;

public static class MappingExtensions
{
    public static BoardResultViewModel ToViewModel(this BoardResultModel source)
    {
        // Acc, Gyro and Mag become Accelerometer, Gyro and Magneto.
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

    public static MMDeviceDto ToMMDeviceDto(this MMDevice source)
    {
        // Keeps only the NAudio endpoint's ID and friendly name.
        return new MMDeviceDto(source.ID, source.FriendlyName);
    }

    /// <summary>
    /// The wanted state becomes IsEnabled and the actual state becomes State, as when an existing
    /// peripheral is updated.
    /// </summary>
    public static UsbPeripheral ToUsbPeripheral(this PeripheralResponseData source)
    {
        // The constructor arguments follow this order: name, wanted state, power save, actual
        // state, availability.
        return new UsbPeripheral(source.Name, source.WantedState, source.PowerSave, source.ActualState, source.Available);
    }
}
