// Stands in for EDIDParser (its enums): the tags of the text descriptors that the app reads.
namespace EDIDParser.Enums;

public enum StringDescriptorType : byte
{
    MonitorName = 0xFC,
    MonitorSerialNumber = 0xFF
}
