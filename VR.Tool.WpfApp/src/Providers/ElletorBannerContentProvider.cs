/*
 * Supplies the banner carousel with five untitled entries, each pairing an image under the Elletor
 * banner folder with the web address it redirects to. The entries come back in the order written,
 * which the numeric prefixes of the image file names also follow. Every call returns a fresh
 * collection.
 */
using System.Collections.ObjectModel;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.Providers;

public class ElletorBannerContentProvider : IBannerContentProvider
{
    public ObservableCollection<InfoCarouselContent> GetContent()
    {
        // Title is left empty on every entry, so only the image and its redirect carry content.
        // Adding a banner means appending another item with both values set.
        var banners = new ObservableCollection<InfoCarouselContent>
        {
            new InfoCarouselContent
            {
                Title = string.Empty,
                ImageSource = "/Images/Elletor/Banner/01_Facilities.jpg",
                Redirect = "https://headset-maker.example/training-facilities/"
            },

            new InfoCarouselContent
            {
                Title = string.Empty,
                ImageSource = "/Images/Elletor/Banner/02_Web.jpg",
                Redirect = "https://headset-maker.example/"
            },

            new InfoCarouselContent
            {
                Title = string.Empty,
                ImageSource = "/Images/Elletor/Banner/03_E-shop.jpg",
                Redirect = "https://headset-shop.example/"
            },

            new InfoCarouselContent
            {
                Title = string.Empty,
                ImageSource = "/Images/Elletor/Banner/04_XTAL_3_CAVU.jpg",
                Redirect = "https://headset-maker.example/mixed-reality-headset/"
            },

            new InfoCarouselContent
            {
                Title = string.Empty,
                ImageSource = "/Images/Elletor/Banner/05_Simulatory.jpg",
                Redirect = "https://headset-maker.example/pilot-trainers/"
            }
        };

        return banners;
    }
}
