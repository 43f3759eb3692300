/*
 * Adds the shared device test doubles from DeviceServicesMockHelper to a dependency-injection
 * service collection, each as a singleton instance, and returns the same collection so
 * registrations can be chained in one expression.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Interfaces;
using VR.Tool.Tests.Core.Helpers;

namespace VR.Tool.Tests.Core.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterSingletonDeviceServiceMock(this IServiceCollection services)
        {
            // DeviceService builds a new mock on each read, so every call to this method registers
            // a fresh instance.
            IDeviceService deviceService = DeviceServicesMockHelper.DeviceService;
            // Replace removes the first existing registration of this service type, if any, before
            // adding the mock, so it overrides real services registered earlier.
            _ = services.Replace(ServiceDescriptor.Singleton(deviceService));
            return services;
        }

        public static IServiceCollection RegisterSingletonDeviceMock(this IServiceCollection services)
        {
            // Device is the one shared mock object, so tests that configure DeviceMock also change
            // what this registration returns.
            IDevice device = DeviceServicesMockHelper.Device;
            _ = services.Replace(ServiceDescriptor.Singleton(device));
            return services;
        }

        public static IServiceCollection RegisterSingletonDeviceConnectionServiceMock(this IServiceCollection services)
        {
            IDeviceConnectionService deviceConnectionService = DeviceServicesMockHelper.DeviceConnectionService;
            _ = services.Replace(ServiceDescriptor.Singleton(deviceConnectionService));
            return services;
        }

        public static IServiceCollection RegisterSingletonDeviceCommunicationServiceMock(this IServiceCollection services)
        {
            IDeviceCommunicationService deviceCommunicationMock = DeviceServicesMockHelper.DeviceCommunicationService;
            _ = services.Replace(ServiceDescriptor.Singleton(deviceCommunicationMock));
            return services;
        }
    }
}
