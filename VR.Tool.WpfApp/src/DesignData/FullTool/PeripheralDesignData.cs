/*
 * Builds a PeripheralViewModel once in the static constructor and fills its Peripherals collection
 * with six UsbPeripheral entries. The entries mix the enabled, power-save, state and availability
 * flags.
 */
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.DesignData.FullTool;

public static class PeripheralDesignData
{
    static PeripheralDesignData()
    {
        ViewModel = new PeripheralViewModel();
        // The first four entries are all on and available and differ only in isEnabled and
        // powerSave. Peripheral1 and Peripheral3 carry identical flags.
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral1",
            isEnabled: true,
            powerSave: false,
            state: true,
            available: true));
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral2",
            isEnabled: false,
            powerSave: true,
            state: true,
            available: true));
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral3",
            isEnabled: true,
            powerSave: false,
            state: true,
            available: true));
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral4",
            isEnabled: false,
            powerSave: false,
            state: true,
            available: true));
        // Only entry with state off, so the preview shows that state.
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral5",
            isEnabled: true,
            powerSave: true,
            state: false,
            available: true));
        // Only entry not available, so the preview shows that state.
        ViewModel.Peripherals.Add(new UsbPeripheral("Peripheral6",
            isEnabled: true,
            powerSave: false,
            state: true,
            available: false));
    }

    public static PeripheralViewModel ViewModel { get; }
}
