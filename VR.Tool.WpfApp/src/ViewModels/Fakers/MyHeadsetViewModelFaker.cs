/*
 * Fakes the headset view model as a connected device in normal mode, with a random device type, a
 * fixed firmware version, random version strings and device parameters stubbed with Moq.
 */
using Moq;
using Selvelix.Common.Fakers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Models;
using VR.Tool.Tests.Core.Fakers;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class MyHeadsetViewModelFaker : BaseBogusFaker<MyHeadsetViewModel>
{
    public MyHeadsetViewModelFaker()
    {
        Bogus.RuleFor(m => m.DeviceType,
            f => new DeviceValueFaker<DeviceType>(
                f.PickRandom<DeviceType>(Enum.GetValues<DeviceType>())));
        
        // DateTime.Now is read on each generate, so the firmware timestamp differs between
        // instances.
        Bogus.RuleFor(m => m.FirmwareVersion,
            f => new DeviceValueFaker<FirmwareVersion>(
                new FirmwareVersion(1, 2, 0, 19, "master-debug", "3a02866a", DateTime.Now)));
        
        Bogus.RuleFor(m => m.DisplayMode, f => CreateDeviceParameterFaker(f.Hacker.Random.Word()));
        
        // This overload takes a value rather than a lambda, so one mock is built here and shared
        // by every generated instance.
        Bogus.RuleFor(m => m.IsSoundEnabled, CreateDeviceParameterFaker(true));

        Bogus.RuleFor(m => m.VrgRuntimeInstallationStatusOrVersion, f => f.System.Version().ToString());

        Bogus.RuleFor(m => m.SteamVrDriverInstallationStatusOrVersion, f => f.System.Version().ToString());

                Bogus.RuleFor(m => m.OpenXrDriverInstallationStatusOrVersion, f => f.System.Version().ToString());

        Bogus.RuleFor(m => m.VrgServiceInstallationStatusOrVersion, f => f.System.Version().ToString());

        Bogus.RuleFor(m => m.VRToolVersion, f => f.System.Version().ToString());

        Bogus.RuleFor(m => m.ApplicationMode, f => ApplicationModeType.Normal);
        
        Bogus.RuleFor(m => m.IsHeadsetConnected, f => true);
    }

    /// <summary>
    /// Returns a loose Moq mock whose Value getter yields the given value; its other members return
    /// defaults.
    /// </summary>
    private IDeviceParameter<T> CreateDeviceParameterFaker<T>(T value)
    {
        var mock = new Mock<IDeviceParameter<T>>();

        mock.SetupGet(x => x.Value).Returns(value);
        return mock.Object;
    }
}
