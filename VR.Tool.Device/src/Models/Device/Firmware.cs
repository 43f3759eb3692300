/*
 * Bundles a firmware image's raw bytes with its version and an optional list of supported hardware
 * types.
 */
using VR.Tool.Device.Models;

namespace VR.Tool.Device.Models.Device;

public class Firmware(FirmwareVersion version, byte[] firmwareData, string[]? supportedHwTypes = null)
{
    public FirmwareVersion Version { get; } = version;

    public string[]? SupportedHwTypes { get; } = supportedHwTypes;
    
    public byte[] Data { get; } = firmwareData;
}
