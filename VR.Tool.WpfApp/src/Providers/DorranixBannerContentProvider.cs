/*
 * Supplies a one-item banner carousel: an untitled entry that pairs a packaged image path with a
 * redirect address. Each call builds a new collection, so changing it affects no other caller.
 */
using System.Collections.ObjectModel;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.Providers;

public class DorranixBannerContentProvider : IBannerContentProvider
{
    public ObservableCollection<InfoCarouselContent> GetContent()
    {
        var banners = new ObservableCollection<InfoCarouselContent>
        {
            new InfoCarouselContent
            {
                Title = string.Empty,
                ImageSource = "/Images/Dorranix/VR1Tool_Banner MAIN.png",
                Redirect = "https://www.vr-world.example/"
            }
        };

        return banners;
    }
}
