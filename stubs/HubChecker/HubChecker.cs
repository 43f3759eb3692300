// Stand-in for the vendor's USB hub library (HubChecker), which is not to be had. It reports the
// connected USB devices with a given vendor and product id and their speed: those that a test has
// set in ConnectedHubs or, when none are set, those the machine lists in Linux sysfs
// (/sys/bus/usb/devices). The speed numbers follow SelmeVik's DeviceSpeed (0 unknown, 1 low,
// 2 full, 3 high, 4 super, 5 super plus).
using System.Globalization;

namespace HubChecker;

public struct HubDetail
{
    public int vid;
    public int pid;
    public int speed;
}

public static class HubChecker
{
    private const string UsbDevicesPath = "/sys/bus/usb/devices";

    /// <summary>
    /// Hubs reported instead of the machine's; null reads the machine.
    /// </summary>
    public static IList<HubDetail>? ConnectedHubs { get; set; }

    public static List<HubDetail> GetHubDetails(int vid, int pid)
    {
        return (ConnectedHubs ?? ReadMachineHubs()).Where(h => h.vid == vid && h.pid == pid).ToList();
    }

    private static IEnumerable<HubDetail> ReadMachineHubs()
    {
        if (!Directory.Exists(UsbDevicesPath))
        {
            yield break;
        }

        foreach (var device in Directory.GetDirectories(UsbDevicesPath))
        {
            var vendorFile = Path.Combine(device, "idVendor");
            var productFile = Path.Combine(device, "idProduct");
            var speedFile = Path.Combine(device, "speed");

            if (!File.Exists(vendorFile) || !File.Exists(productFile) || !File.Exists(speedFile))
            {
                continue;
            }

            yield return new HubDetail
            {
                vid = int.Parse(File.ReadAllText(vendorFile).Trim(), NumberStyles.HexNumber),
                pid = int.Parse(File.ReadAllText(productFile).Trim(), NumberStyles.HexNumber),
                // sysfs gives the speed in Mbit/s.
                speed = File.ReadAllText(speedFile).Trim() switch
                {
                    "1.5" => 1,
                    "12" => 2,
                    "480" => 3,
                    "5000" => 4,
                    "10000" or "20000" => 5,
                    _ => 0
                }
            };
        }
    }
}
