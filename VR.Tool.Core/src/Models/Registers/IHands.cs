/*
 * Holds the hand tracking mode as an enum register.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IHands
{
    public EnumRegister<HandTrackingMode> HandTrackingMode { get; }
}
