/*
 * Selects registered WPF TabItems by key when the navigation service raises NavigationRequested.
 * Register maps a key to a tab. Navigate looks up the path and, if TabItemHelper allows
 * navigation, selects that tab and each enclosing TabItem so that nested tabs become visible.
 */
using System.Windows;
using System.Windows.Controls;
using Selvelix.WPF.Utils.Extensions;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.Services;

public class TabNavigationService : ITabNavigationService
{
    private readonly Dictionary<string, TabItem> _tabItems = [];
    private readonly INavigationService _navigationService;

    public TabNavigationService(INavigationService navigationService)
    {
        _navigationService = navigationService;
        _navigationService.NavigationRequested += NavigationService_NavigationRequested;
    }

    public void Register(string key, TabItem tabItem)
    {
        // A duplicate key throws instead of replacing the earlier tab.
        if (_tabItems.ContainsKey(key))
        {
            throw new InvalidOperationException($"TabItem with same key '{key}' is already registered for navigation");
        }
        
        _tabItems[key] = tabItem;
    }

    public void Unregister(string key)
    {
        // Removing a key that is not registered does nothing.
        _tabItems.Remove(key);
    }

    private void NavigationService_NavigationRequested(object? sender, string path)
    {
        Navigate(path);
    }

    private void Navigate(string path)
    {
        // Unknown paths and tabs with navigation disabled are ignored.
        if (!_tabItems.TryGetValue(path, out var tabItem))
        {
            return;
        }
        if (!TabItemHelper.IsNavigationEnabled(tabItem))
        {
            return;
        }
        
        // Walks upward until FindAncestor returns null, selecting every enclosing tab along the
        // way.
        while (tabItem != null)
        {
            tabItem.IsSelected = true;
            tabItem = ((DependencyObject)tabItem).FindAncestor<TabItem>(true);
        }
    }
}
