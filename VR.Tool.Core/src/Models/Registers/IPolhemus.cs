/*
 * Combines a six-value tracker offset group with a boolean Merge register.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IPolhemus
{
    ITrackerOffset TrackerOffset { get; }
    BoolRegister Merge { get; }
}
