/*
 * Carries the same fields as the create shape, plus an Active flag that lets an update switch the
 * activity on or off.
 */
namespace VR.Tool.Core.Dtos.Activity;

public class UpdateActivityDto
{
    public string Name { get; set; }
    public bool Active { get; set; }
    public string UnitType { get; set; }
    public bool ExpectedAmountRequired { get; set; }
    public bool RealAmountRequired { get; set; }
}
