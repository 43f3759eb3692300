/*
 * Creates one SocialNetworkIconsViewModel with its parameterless constructor and exposes it
 * through a read-only static property.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class SocialNetworkIconsDesignData
{
    static SocialNetworkIconsDesignData()
    {
        ViewModel = new SocialNetworkIconsViewModel();
    }

    public static SocialNetworkIconsViewModel ViewModel { get; }
}
