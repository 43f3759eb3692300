/*
 * Fakes the virtual desktop settings view model with the desktop shown and three registers, each
 * built on a random string and an unconfigured Moq communication service.
 */
using Moq;
using Selvelix.Common.Fakers;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class VirtualDesktopSettingsViewModelFaker : BaseBogusFaker<VirtualDesktopSettingsViewModel>
{
    public VirtualDesktopSettingsViewModelFaker()
    {
        Bogus.RuleFor(m => m.ShowVirtualDesktop, f => true);

        // Each register gets its own mock, so no two registers share a communication service
        // instance.
        Bogus.RuleFor(m => m.Rounding,
            f => new DoubleRegister(f.Random.String(), 0, new Mock<IRegisterCommunicationService>().Object));

        Bogus.RuleFor(m => m.Alpha,
            f => new DoubleRegister(f.Random.String(), 0, new Mock<IRegisterCommunicationService>().Object));

        Bogus.RuleFor(m => m.PixelsPerMeter,
            f => new IntegerRegister(f.Random.String(), new Mock<IRegisterCommunicationService>().Object));
    }
}
