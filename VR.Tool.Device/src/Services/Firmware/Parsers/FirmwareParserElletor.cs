/*
 * Shared header layout for the Elletor image formats parsed by FirmwareParserV1 and
 * FirmwareParserV2: version bytes at offsets 16–19, fixed-width text fields for VCS version, build
 * date and build type, and an image length at offset 128.
 */
using VR.Tool.Device.Models;

namespace VR.Tool.Device.Services.Firmware.Parsers;

public abstract class FirmwareParserElletor : FirmwareParserBase
{
    protected static readonly BinaryFieldDescriptor Major = new (16, 1);
    protected static readonly BinaryFieldDescriptor Minor = new (17, 1);
    protected static readonly BinaryFieldDescriptor Bugfix = new (18, 1);
    protected static readonly BinaryFieldDescriptor BuildNumber = new (19, 1);
    protected static readonly BinaryFieldDescriptor VcsVersion = new (20, 16);
    protected static readonly BinaryFieldDescriptor BuildDate = new (68, 32);
    protected static readonly BinaryFieldDescriptor BuildType = new (100, 16);
    protected static readonly BinaryFieldDescriptor ImageLength = new (128, 4);
}
