/*
 * Holds a lighthouse device's serial number, device type, and per-sensor map and status arrays,
 * and formats the serial and type as one readable sentence.
 */
using VR.Tool.Common.Attributes;
using VR.Tool.Core.Enums.Lighthouse;

namespace VR.Tool.Core.Models.Lighthouse;

[InfinitusTool]
public class DeviceInfo
{
    public string SerialNumber { get; set; }

    public EDeviceType DeviceType { get; set; }

    public int[] SensorsMap { get; set; }

    public bool[] SensorsStatus { get; set; }

    public override string ToString()
    {
        return "Device serial is " + SerialNumber + " and is a " + DeviceType.ToString();
    }
}
