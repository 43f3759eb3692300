/*
 * Sets up a Bogus faker for HomeDorranixViewModel: headset and carousel view models come from
 * their own fakers, and the connection flag is random.
 */
using Selvelix.Common.Fakers;
using VR.Tool.WpfApp.ViewModels.Dorranix;

namespace VR.Tool.WpfApp.ViewModels.Fakers.Dorranix;

public sealed class HomeDorranixViewModelFaker : BaseBogusFaker<HomeDorranixViewModel>
{
    public HomeDorranixViewModelFaker()
    {
        Bogus.RuleFor(m => m.MyHeadsetViewModel, f => new MyHeadsetViewModelFaker().Generate());
        Bogus.RuleFor(m => m.HomePageInfoCarouselViewModel, f => new InfoCarouselViewModelFaker().Generate());
        // A separate Generate call gives this carousel its own instance, apart from the home-page
        // one.
        Bogus.RuleFor(m => m.DorranixWelcomePageInfoCarouselViewModel, f => new InfoCarouselViewModelFaker().Generate());
        Bogus.RuleFor(m => m.IsHeadsetConnected, f => f.Random.Bool());
    }
}
