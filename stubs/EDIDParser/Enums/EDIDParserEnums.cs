// Stands in for EDIDParser (its enums): the tags of the text descriptors and of the extension blocks.
namespace EDIDParser.Enums;

public enum StringDescriptorType : byte
{
    MonitorName = 0xFC,
    UnspecifiedText = 0xFE,
    MonitorSerialNumber = 0xFF
}

public enum EDIDExtensionType : byte
{
    CEA861 = 0x02,
    VideoTimingBlock = 0x10,
    DisplayInformation = 0x40,
    LocalizedString = 0x50,
    DigitalPacketVideoLink = 0x60,
    DisplayID = 0x70,
    BlockMap = 0xF0,
    Manufacturer = 0xFF
}
