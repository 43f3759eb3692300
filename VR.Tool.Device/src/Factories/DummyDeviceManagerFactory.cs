/*
 * Resolves the device manager from the dependency injection container on each call;
 * GetRequiredService throws if no IDeviceManager is registered, so registration must come before
 * the first call.
 */
using Microsoft.Extensions.DependencyInjection;

using VR.Tool.Device.Interfaces;

using SelmeVik;

namespace VR.Tool.Device.Factories
{
    public sealed class DummyDeviceManagerFactory : IDeviceManagerFactory
    {
        private readonly IServiceProvider _serviceProvider;

        public DummyDeviceManagerFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public IDeviceManager GetDeviceManager()
        {
            return _serviceProvider.GetRequiredService<IDeviceManager>();
        }
    }
}
