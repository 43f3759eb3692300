/*
 * Configures a Bogus faker for the connected-headset view model: a fixed device type, connected
 * always true, a random foveated-rendering flag, and three DoubleRegister values, each made from a
 * random string, 0 and its own Moq communication-service mock.
 */
using Bogus;
using Moq;
using Selvelix.Common.Fakers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services.Registers;
using VR.Tool.Tests.Core.Fakers;

namespace VR.Tool.WpfApp.ViewModels.Fakers;
public sealed class ConnectedHeadsetViewModelFaker : BaseBogusFaker<ConnectedHeadsetViewModel>
{
    public ConnectedHeadsetViewModelFaker()
    {
        // LeftIpd and RightIpd wrap their register in a target-typed new; RenderResolution takes
        // it directly.
        Bogus
            .RuleFor(m => m.DeviceType, f => new DeviceValueFaker<DeviceType>(DeviceType.DorranixArdor))
            .RuleFor(m => m.IsHeadsetConnected, f => true)
            .RuleFor(m => m.LeftIpd, f => new(new DoubleRegister(f.Random.String(), 0, new Mock<IRegisterCommunicationService>().Object)))
            .RuleFor(m => m.RightIpd, f => new(new DoubleRegister(f.Random.String(), 0, new Mock<IRegisterCommunicationService>().Object)))
            .RuleFor(m => m.RenderResolution, f => new DoubleRegister(f.Random.String(), 0, new Mock<IRegisterCommunicationService>().Object))
            .RuleFor(m => m.IsFoveatedRenderingEnabled, f => f.Random.Bool());
    }
}
