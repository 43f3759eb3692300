/*
 * Raises NavigationRequested with a string key when Navigate is called with that key.
 */
namespace VR.Tool.WpfApp.ViewModels;

public interface INavigationService
{
	event EventHandler<string>? NavigationRequested;
	void Navigate(string key);
}
