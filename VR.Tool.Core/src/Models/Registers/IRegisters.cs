/*
 * Root of the register tree, with one property for each area: debug, rendering, tracking, eyes,
 * MR, hands, VR view and the OpenVR driver.
 */
namespace VR.Tool.Core.Models.Registers;

public interface IRegisters
{
    IDebug Debug { get; }
    IRendering Rendering { get; }
    ITracking Tracking { get; }
    IEyes Eyes { get; }
    IMr Mr { get; }
    IHands Hands { get; }
    IVrView VrView { get; }
    IOpenVrDriver OpenVrDriver { get; }
}
