/*
 * Declares a provider handing out the SelmeVik config, registry, system, keys and device-manager
 * interfaces.
 */
using SelmeVik;
using SelmeVik.Config;
using SelmeVik.DevCom;
using SelmeVik.Runtime;

namespace VR.Tool.Device.Interfaces;

public interface IServiceBridgeInterfacesProvider
{
    IConfigManager GetConfigManager();
    IRegistry GetRegistry();
    ISystem GetSystem();
    IKeys GetKeys();
    /// <summary>
    /// Being internal, this member is only reachable from within this assembly.
    /// </summary>
    internal IDeviceManager GetDeviceManager();
}
