using SelmeVik;
using SelmeVik.Config;
using SelmeVik.DevCom;
using Xunit;

namespace SelmeVik.Tests;

public class ServiceBridgeTests
{
    private readonly IServiceBridge _bridge = IServiceBridge.Get(ServiceType.Vrstorm);

    private class Subscriber : IRegisterChangedSubscriber
    {
        public List<string> Changes { get; } = new();
        public void ValueChanged(string key, string value) => Changes.Add(key + "=" + value);
        public void KeyRemoved(string key) => Changes.Add(key + " removed");
    }

    [Fact]
    public void RegistryValueIsReadBackAndSubscriberToldWithConfigMasterKey()
    {
        var registry = _bridge.GetRegistryInterface();
        var subscriber = new Subscriber();
        var subscription = registry.SubscribeRegisterChanged(RegistrySource.Elletor, "/Test", subscriber, true);

        registry.Set(RegistrySource.Elletor, "/Test/a/$value", "7");
        _bridge.GetConfigManager().Set("/Test/b", "8");
        registry.UnsubscribeRegisterChanged(subscription.Item1);
        registry.Set(RegistrySource.Elletor, "/Test/c/$value", "9");

        Assert.Equal("9", registry.Get(RegistrySource.Elletor, "/Test/c/$value"));
        Assert.Equal(new[] { "/configMaster/Test/a/$value=7", "/configMaster/Test/b/$value=8" }, subscriber.Changes);
    }

    [Fact]
    public void ConfigManagerReturnsValueAndProperties()
    {
        var config = _bridge.GetConfigManager();

        Assert.Equal("1", config.Get("/Rendering/gamma"));
        Assert.Equal("number", config.GetProperty("/Rendering/gamma", ConfigProperty.Type));
        Assert.Equal("0.1", config.GetProperty("/Rendering/gamma", ConfigProperty.Minimum));
        Assert.Equal("3", config.GetProperty("/Rendering/gamma", ConfigProperty.Maximum));
        config.Set("/Rendering/gamma", "2.2");
        Assert.Equal("2.2", config.Get("/Rendering/gamma"));
        Assert.Equal("1", config.GetProperty("/Rendering/gamma", ConfigProperty.Default));
    }

    [Fact]
    public void SystemCommandLandsInRegistryAndStatusReachesCallback()
    {
        var system = _bridge.GetRuntimeSettings().GetSystem();
        var registry = _bridge.GetRegistryInterface();
        var statuses = new List<string>();
        system.SubscribeMrCamera((timestamp, running, error) => statuses.Add($"{timestamp} {running} {error}"));

        system.MrStartCamera(2, true);
        registry.Set(RegistrySource.Runtime, "/system/mr/status/camera", "{\"timestamp\":5,\"running\":true,\"error\":\"none\"}");
        registry.Remove(RegistrySource.Runtime, "/system/mr/status/camera");

        Assert.Contains("\"profile\":2, \"start\":true", registry.Get(RegistrySource.Runtime, "/system/mr/command/startCamera"));
        Assert.Equal(new[] { "5 True none", "0 False " }, statuses);
    }

    [Fact]
    public void DeviceManagerListsNoHeadsetAndOpeningOneFails()
    {
        var deviceManager = _bridge.GetDeviceManagerInterface();

        Assert.Empty(deviceManager.GetDeviceList(DeviceType.HDM, false));
        Assert.Throws<HmdException>(() => deviceManager.OpenHmdDevice(new DeviceDesc { type = DeviceType.HDM, sn = "X" }));
    }
}
