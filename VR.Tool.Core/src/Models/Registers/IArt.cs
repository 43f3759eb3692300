/*
 * Groups tracking registers: enum axes, integer body and port, and a bool merge flag.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IArt
{
    public EnumRegister<TrackingArtAxes> Axes { get; }
    public IIntegerRegister Body { get; }
    public IIntegerRegister Port { get; }
    public BoolRegister Merge { get; }
}
