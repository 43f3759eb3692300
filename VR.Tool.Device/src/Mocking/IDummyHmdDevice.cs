using SelmeVik.DevCom;
using VR.Tool.Common;

namespace VR.Tool.Device.Mocking;

/// <summary>
/// A simulated headset connection as the device manager hands it out; it is terminated with the
/// manager.
/// </summary>
public interface IDummyHmdDevice : IHmdDevice, ITerminator
{
}
