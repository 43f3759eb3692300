/*
 * A named reading whose value may be absent.
 */
namespace VR.Tool.Device.Models;

public class TempResponseValuesModel
{
    public string Name { get; set; }

    public double? Value { get; set; }
}
