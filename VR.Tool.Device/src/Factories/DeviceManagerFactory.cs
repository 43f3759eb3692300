/*
 * Supplies the device manager by handing each request straight to the injected bridge provider, so
 * every call returns whatever that provider returns, with nothing cached here.
 */
using VR.Tool.Device.Interfaces;

using SelmeVik;

namespace VR.Tool.Device.Factories
{
    public sealed class DeviceManagerFactory : IDeviceManagerFactory
    {
        private readonly IServiceBridgeInterfacesProvider _serviceBridgeInterfacesProvider;

        public DeviceManagerFactory(IServiceBridgeInterfacesProvider serviceBridgeInterfacesProvider)
        {
            _serviceBridgeInterfacesProvider = serviceBridgeInterfacesProvider;
        }

        public IDeviceManager GetDeviceManager()
        {
            return _serviceBridgeInterfacesProvider.GetDeviceManager();
        }
    }
}
