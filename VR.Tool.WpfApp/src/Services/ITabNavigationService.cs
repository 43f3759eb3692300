/*
 * Maps string keys to tab items so tabs can be registered and removed by key.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.Services;

public interface ITabNavigationService
{
	void Register(string key, TabItem tabItem);
	void Unregister(string key);
}
