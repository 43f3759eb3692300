/*
 * Exposes one MyHeadsetViewModel, generated by its faker when the class is first used, through a
 * read-only property.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData;

public static class MyHeadsetDesignData
{
    static MyHeadsetDesignData()
    {
        ViewModel = new MyHeadsetViewModelFaker().Generate();
    }

    public static MyHeadsetViewModel ViewModel { get; }
}
