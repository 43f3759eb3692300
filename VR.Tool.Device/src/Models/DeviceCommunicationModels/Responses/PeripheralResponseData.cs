/*
 * Holds one peripheral's name, availability, and wanted versus actual state. Name, Available and
 * PowerSave have no JsonPropertyName, so under default options they bind only to keys spelled
 * exactly like the property.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class PeripheralResponseData
    {
        public string Name { get; set; }
        public bool Available { get; set; }
        [JsonPropertyName("wanted_state")]
        public bool WantedState { get; set; }
        public bool PowerSave { get; set; }
        [JsonPropertyName("actual_state")]
        public bool ActualState { get; set; }
    }
}
