/*
 * Configures a Bogus faker for the eye-settings view model: three DoubleRegister values, each from
 * a random string, 0 and its own Moq mock, a fixed total IPD range and eye tracking always on.
 */
using Bogus;
using Moq;
using Selvelix.Common.Fakers;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.WpfApp.ViewModels.Fakers;
public sealed class EyesSettingsViewModelFaker : BaseBogusFaker<EyesSettingsViewModel>
{
    public EyesSettingsViewModelFaker()
    {
        // Minimum 56.0 sits below maximum 64.0, so the range is valid.
        Bogus
            .RuleFor(m => m.LeftEye, f => new(new DoubleRegister(f.Random.String(), 0, new Mock<IRegisterCommunicationService>().Object)))
            .RuleFor(m => m.RightEye, f => new(new DoubleRegister(f.Random.String(), 0, new Mock<IRegisterCommunicationService>().Object)))
            .RuleFor(m => m.LayerOpacity, f => new DoubleRegister(f.Random.String(), 0, new Mock<IRegisterCommunicationService>().Object))
            .RuleFor(m => m.TotalIpdMinimum, faker => 56.0)
            .RuleFor(m => m.TotalIpdMaximum, faker => 64.0)
            .RuleFor(m => m.IsEyeTrackingEnabled, f => true);
    }
}
