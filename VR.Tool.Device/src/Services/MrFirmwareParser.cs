using VR.Tool.Device.Exceptions;

namespace VR.Tool.Device.Services;

/// <summary>
/// The MR camera image format is not described anywhere in the repository. What is derived here:
/// the simulated camera (SimulatedMrDevice, DummyMrDevice) needs only Major, Minor, Bugfix and
/// BuildNumber, the four version parts the module reports; the headset images beside this parser
/// (FirmwareParserElletor) keep exactly those four parts as one byte each at offsets 16 to 19, after
/// the magic and the header CRC. The MR image is read with that same layout. Its magic is not known,
/// so it is not checked; data too short to hold the version bytes is rejected.
/// </summary>
public class MrFirmwareParser : IMrFirmwareParser
{
    private const int _versionOffset = 16;

    public MrFirmwareHeader Parse(byte[] firmwareData)
    {
        if (firmwareData.Length < _versionOffset + 4)
        {
            throw new FirmwareFormatException("Invalid MR firmware image - header too short.");
        }

        return new MrFirmwareHeader
        {
            Major = firmwareData[_versionOffset],
            Minor = firmwareData[_versionOffset + 1],
            Bugfix = firmwareData[_versionOffset + 2],
            BuildNumber = firmwareData[_versionOffset + 3]
        };
    }
}
