using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.DesignData.FullTool;

/// <summary>
/// Design-time data for the peripheral list; six entries cover different flag combinations.
/// </summary>
public static class PeripheralDesignData
{
    static PeripheralDesignData()
    {
        ViewModel = new PeripheralViewModel();
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral1",
            breakControl: true,
            controllerChangeEvent: false,
            startAndActive: true,
            usbEnabled: true));
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral2",
            breakControl: false,
            controllerChangeEvent: true,
            startAndActive: true,
            usbEnabled: true));
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral3",
            breakControl: true,
            controllerChangeEvent: false,
            startAndActive: true,
            usbEnabled: true));
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral4",
            breakControl: false,
            controllerChangeEvent: false,
            startAndActive: true,
            usbEnabled: true));
        // Only entry with startAndActive off, so the preview shows that state.
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral5",
            breakControl: true,
            controllerChangeEvent: true,
            startAndActive: false,
            usbEnabled: true));
        // Only entry with USB disabled, so the preview shows that state.
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral6",
            breakControl: true,
            controllerChangeEvent: false,
            startAndActive: true,
            usbEnabled: false));
    }

    public static PeripheralViewModel ViewModel { get; }
}
