/*
 * Read-only identifier and friendly name of a searchable device. ToString returns the friendly
 * name, so selection lists display that name.
 */
namespace VR.Tool.WpfApp.Models
{
    public class MMDeviceDto : ISearchable
    {
        public MMDeviceDto(string id, string friendlyName)
        {
            ID = id;
            FriendlyName = friendlyName;
        }

        public string ID { get; }
        public string FriendlyName { get; }

        public override string ToString()
        {
            return FriendlyName;
        }
    }
}
