/*
 * Creates one MixedRealityViewModel with its parameterless constructor and exposes it through a
 * read-only static property.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData
{
    public static class MixedRealityViewDesignData
    {
        static MixedRealityViewDesignData()
        {
            ViewModel = new MixedRealityViewModel();
        }

        public static MixedRealityViewModel ViewModel { get; }
    }
}
