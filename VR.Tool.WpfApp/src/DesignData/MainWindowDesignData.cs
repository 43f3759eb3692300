/*
 * Generates one MainWindowViewModel from its faker in the static constructor and exposes it
 * through a read-only static property.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData
{
    public static class MainWindowDesignData
    {
        static MainWindowDesignData()
        {
            ViewModel = new MainWindowViewModelFaker().Generate();
        }

        public static MainWindowViewModel ViewModel { get; }
    }
}
