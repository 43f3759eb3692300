/*
 * Navigate raises NavigationRequested with the key; with no subscribers nothing happens.
 */
namespace VR.Tool.WpfApp.ViewModels
{
    public class NavigationService : INavigationService
    {
        public event EventHandler<string>? NavigationRequested;

        public void Navigate(string key)
        {
            NavigationRequested?.Invoke(this, key);
        }
    }
}
