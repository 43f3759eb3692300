/*
 * Sets up a Bogus faker for HomeVrgViewModel: headset and info-carousel view models are generated
 * by their own fakers, and IsHeadsetConnected is a random boolean.
 */
using Selvelix.Common.Fakers;
using VR.Tool.WpfApp.ViewModels.Vrg;

namespace VR.Tool.WpfApp.ViewModels.Fakers.Vrg;

public sealed class HomeVrgViewModelFaker : BaseBogusFaker<HomeVrgViewModel>
{
    public HomeVrgViewModelFaker()
    {
        Bogus.RuleFor(m => m.MyHeadsetViewModel, f => new MyHeadsetViewModelFaker().Generate());
        Bogus.RuleFor(m => m.HomePageInfoCarouselViewModel, f => new InfoCarouselViewModelFaker().Generate());
        Bogus.RuleFor(m => m.IsHeadsetConnected, f => f.Random.Bool());
    }
}
