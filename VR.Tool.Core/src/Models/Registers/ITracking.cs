/*
 * Groups one settings node per tracking system plus the Current TrackingRegister, a
 * CalibrateToGround flag and a LocalAddress string.
 */
namespace VR.Tool.Core.Models.Registers;

public interface ITracking
{
    ILighthouse Lighthouse { get; }
    IArt Art { get; }
    IOptitrack OptiTrack { get; }
    IOriginOffset OriginOffset { get; }
    IPolhemus Polhemus { get; }
    IVicon Vicon { get; }
    TrackingRegister Current { get; }
    BoolRegister CalibrateToGround { get; }
    StringRegister LocalAddress { get; }
}
