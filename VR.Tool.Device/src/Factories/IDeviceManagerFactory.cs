/*
 * Contract for obtaining a SelmeVik IDeviceManager through GetDeviceManager.
 */
using SelmeVik;

namespace VR.Tool.Device.Factories
{
    public interface IDeviceManagerFactory
    {
        IDeviceManager GetDeviceManager();
    }
}
