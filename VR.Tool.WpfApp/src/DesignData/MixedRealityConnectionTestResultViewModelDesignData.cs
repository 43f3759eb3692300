/*
 * Builds a MixedRealityConnectionTestResultViewModel from settings made by
 * ApplicationSettingsFactory and a connection info model holding true and a sample text, then
 * exposes it through a read-only static property.
 */
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class MixedRealityConnectionTestResultViewModelDesignData
{
    static MixedRealityConnectionTestResultViewModelDesignData()
    {
        var mrStreamingConnectionInfo = new MrStreamingConnectionInfoModel(true, "Some additional info string abou test.");
        var applicationSettings = ApplicationSettingsFactory.Create();

        ViewModel = new MixedRealityConnectionTestResultViewModel(applicationSettings ,mrStreamingConnectionInfo);
        }

    public static MixedRealityConnectionTestResultViewModel ViewModel { get; }
}
