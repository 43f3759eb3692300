/*
 * Pairs an integer Id with a Name and sets no JSON key names.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

public class SeverityLevel
{
    public int Id { get; set; }
    public string Name { get; set; }
}
