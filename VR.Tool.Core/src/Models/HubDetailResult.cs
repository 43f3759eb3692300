using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models;

/// <summary>
/// What the hub check found for one hub definition: how many such hubs are connected and, when
/// exactly one is, the speed it runs at.
/// </summary>
public class HubDetailResult(int vid, int pid, int count, HubSpeed speed, HubSpeed requiredSpeed)
{
    public int Vid { get; } = vid;
    public int Pid { get; } = pid;
    public int Count { get; } = count;
    public HubSpeed Speed { get; } = speed;
    public HubSpeed RequiredSpeed { get; } = requiredSpeed;
}
