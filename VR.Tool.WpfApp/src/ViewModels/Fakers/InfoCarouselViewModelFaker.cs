/*
 * Builds fake carousel view models from a fixed list of four content entries, each with a title, a
 * relative image path and a redirect address. Every generated view model gets that same collection
 * instance, and its selected entry is the first item of it.
 */
using System.Collections.ObjectModel;
using Bogus;
using Selvelix.Common.Fakers;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class InfoCarouselViewModelFaker : BaseBogusFaker<InfoCarouselViewModel>
{
    public InfoCarouselViewModelFaker()
    {
        ObservableCollection<InfoCarouselContent> carousalContent = new()
        {
            new InfoCarouselContent()
            {
                Title = "Home page",
                ImageSource = "../Images/PlaceholderIcon.png",
                Redirect = "https://www.home.example"
            },
            new InfoCarouselContent()
            {
                Title = "H Other page",
                ImageSource = "../Images/Placeholder2.png",
                Redirect = "https://other.example/"
            },
            new InfoCarouselContent()
            {
                Title = "H        page",
                ImageSource = "../Images/PlaceholderIcon.png",
                Redirect = "https://www.home.example"
            },
            new InfoCarouselContent()
            {
                Title = "H______ page",
                ImageSource = "../Images/PlaceholderIcon.png",
                Redirect = "https://www.home.example"
            },
        };
        // The lambda returns the captured collection, so all objects from one faker share the list
        // and an edit to it shows in each of them.
        Bogus.RuleFor(m => m.CarousalContent,
            f => carousalContent);

        Bogus.RuleFor(m => m.SelectedCarousalContent,
            f => carousalContent.First());
    }
}
