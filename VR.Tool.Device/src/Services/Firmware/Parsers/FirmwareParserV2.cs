/*
 * Parses the V2 Elletor image format. It checks the magic pair at offsets 0 and 164 and verifies
 * the RSA signature in the last 384 bytes over all earlier bytes. It then reads the version and a
 * 32-byte supported-hardware bitmap at offset 132. No CRC is checked here.
 */
using System.Runtime.CompilerServices;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.Device;

namespace VR.Tool.Device.Services.Firmware.Parsers;

public class FirmwareParserV2 : FirmwareParserElletor
{
    public const uint Magic = 0xea40efcd;
    protected static readonly BinaryFieldDescriptor Magic2 = new (164, 4);
    private static readonly BinaryFieldDescriptor _supportedHw = new (132, 32);

    public override Models.Device.Firmware Parse(byte[] firmwareData)
    {
        ThrowIfMagicIncorrect(firmwareData, Magic, Magic1, Magic2);

        // validate signature
        if (!ELLETORSignatureVerifier.VerifySignature(firmwareData[..^384], firmwareData[^384..]))
        {
            throw new CorruptedFirmwareFileException("Corrupted image file - invalid signature.");
        }

        FirmwareVersion version = GetFirmwareVersion(firmwareData, Major, Minor, Bugfix, BuildNumber, BuildType, VcsVersion, BuildDate);

        var supportedHwTypes = GetSupportedHwTypes(firmwareData.AsSpan(_supportedHw.Offset, _supportedHw.Length).ToArray());

        return new (version, firmwareData, supportedHwTypes);
    }

    protected override string BinaryHwIdToString(int hardwareId)
    {
        // 'X' - 'A' is 23, so indices 0–22 map to single letters 'D' through 'Z'; from 23 on, 23
        // is subtracted and the two-letter base form is used, so 23 gives "AA" and 50 gives "BB".
        if (hardwareId < 'X' - 'A')
        {
            return ((char) (hardwareId + 'D')).ToString();
        }

        hardwareId -= 'X' - 'A';

        return base.BinaryHwIdToString(hardwareId);
    }
}
