/*
 * Exposes a boolean Enabled register and the MocaTrackerSerial string register.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IMotionCancellation
{
    IBoolRegister Enabled { get; }
    IStringRegister MocaTrackerSerial { get; }
}
