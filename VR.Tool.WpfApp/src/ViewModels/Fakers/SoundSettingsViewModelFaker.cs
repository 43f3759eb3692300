/*
 * Declares no rules for the sound settings view model; its helper wraps a value in a Moq mock of a
 * device parameter.
 */
using Moq;
using Selvelix.Common.Fakers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class SoundSettingsViewModelFaker : BaseBogusFaker<SoundSettingsViewModel>
{
    public SoundSettingsViewModelFaker()
    {
    }
    
    private IDeviceParameter<T> CreateDeviceParameterFaker<T>(T value)
    {
        var mock = new Mock<IDeviceParameter<T>>();

        mock.SetupGet(x => x.Value).Returns(value);
        return mock.Object;
    }
}
