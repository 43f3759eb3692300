/*
 * Carries a name, a unit type and two amount-required flags as plain settable properties.
 */
namespace VR.Tool.Core.Dtos.Activity;

public class CreateActivityDto
{
    public string Name { get; set; }
    public string UnitType { get; set; }
    public bool ExpectedAmountRequired { get; set; }
    public bool RealAmountRequired { get; set; }
}
