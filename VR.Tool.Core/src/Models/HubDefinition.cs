using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models;

/// <summary>
/// A USB hub that the headset family expects: its vendor and product id and the speed it must run at.
/// </summary>
public class HubDefinition(int vendorId, int productId, HubSpeed speed)
{
    public int Vid { get; } = vendorId;
    public int Pid { get; } = productId;
    public HubSpeed RequiredSpeed { get; } = speed;
}
