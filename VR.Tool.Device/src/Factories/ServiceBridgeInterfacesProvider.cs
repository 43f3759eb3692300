using SelmeVik;
using ServiceBridgeConfig = SelmeVik.Config;
using ServiceBridgeRuntimeSettings = SelmeVik.Runtime;
using VR.Tool.Device.Interfaces;

namespace VR.Tool.Device.Factories
{
    /// <summary>
    /// Thin wrapper that hands out the service bridge interfaces for one service type. Each getter
    /// delegates straight to the bridge held since construction.
    /// </summary>
    public class ServiceBridgeInterfacesProvider : IServiceBridgeInterfacesProvider
    {
        /// <summary>
        /// Service bridge
        /// </summary>
        private readonly IServiceBridge _serviceBrige;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceType">Constructor service type</param>
        public ServiceBridgeInterfacesProvider(ServiceType serviceType)
        {
            // The bridge is resolved once here, so every getter on this instance talks to the same
            // bridge for the given service type.
            _serviceBrige = SelmeVik.IServiceBridge.Get(serviceType);
        }

        #region IServiceBridgeInterfacesProvider Members

        /// <summary>
        /// Get service bridge <see cref="ServiceBridgeConfig.IConfigManager"/>
        /// </summary>
        /// <returns>Service bridge<see cref="ServiceBridgeConfig.IConfigManager"/> interface</returns>
        public ServiceBridgeConfig.IConfigManager GetConfigManager()
        {
            return _serviceBrige.GetConfigManager();
        }

        /// <summary>
        /// Get service bridge <see cref="SelmeVik.IDeviceManager"/>
        /// </summary>
        /// <returns>Service bridge<see cref="SelmeVik.IDeviceManager"/> interface</returns>
        public SelmeVik.IDeviceManager GetDeviceManager()
        {
            return _serviceBrige.GetDeviceManagerInterface();
        }

        /// <summary>
        /// Get service bridge <see cref="SelmeVik.IRegistry"/>
        /// </summary>
        /// <returns>Service bridge<see cref="SelmeVik.IRegistry"/> interface</returns>
        public SelmeVik.IRegistry GetRegistry()
        {
            return _serviceBrige.GetRegistryInterface();
        }

        /// <summary>
        /// Get service bridge <see cref="ServiceBridgeRuntimeSettings.ISystem"/>
        /// </summary>
        /// <returns>Service bridge<see cref="ServiceBridgeRuntimeSettings.ISystem"/> interface</returns>
        public ServiceBridgeRuntimeSettings.ISystem GetSystem()
        {
            // Runtime settings are fetched on every call and the system interface is taken from
            // them, so nothing is cached here.
            return _serviceBrige.GetRuntimeSettings().GetSystem();
        }

        /// <summary>
        /// Get service bridge <see cref="IKeys"/>
        /// </summary>
        /// <returns>Service bridge<see cref="IKeys"/> interface</returns>
        public IKeys GetKeys()
        {
            return _serviceBrige.GetKeys();
        }
        #endregion
    }
}
