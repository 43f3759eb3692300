/*
 * Shortcut extensions on IServiceProvider that resolve required services: the headset type read
 * from the registered ApplicationSettings, and two executor interfaces. Each throws through
 * GetRequiredService when its service is not registered, and the executors are transient, so each
 * call yields a new instance.
 */
using System;
using VR.Tool.Core.Executors;
using VR.Tool.Core.Settings;
using VR.Tool.Device.Enums;

namespace Microsoft.Extensions.DependencyInjection;

public static class ServiceProviderExtensions
{
    public static HeadsetType GetHeadsetType(this IServiceProvider serviceProvider) => serviceProvider.GetRequiredService<ApplicationSettings>().HeadsetType;
    public static IOV580ToolExecutor GetOV580ToolExecutor(this IServiceProvider serviceProvider) => serviceProvider.GetRequiredService<IOV580ToolExecutor>();
    public static IElletorARCamPrototypeTesterExecutor GetElletorARCamPrototypeTesterExecutor(this IServiceProvider serviceProvider) => serviceProvider.GetRequiredService<IElletorARCamPrototypeTesterExecutor>();
}
