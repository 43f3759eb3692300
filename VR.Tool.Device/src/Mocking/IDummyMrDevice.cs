using SelmeVik.DevCom;

namespace VR.Tool.Device.Mocking;

/// <summary>
/// The simulated MR camera pair as the device manager hands it out.
/// </summary>
public interface IDummyMrDevice : IMrDevice
{
}
