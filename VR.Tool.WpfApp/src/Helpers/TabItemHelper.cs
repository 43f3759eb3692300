/*
 * Attached properties that let XAML register TabItems with a tab navigation service under a string
 * key, and with a search service. Both services live in static fields that Init sets once. Init
 * has to run before either property changes on any element, because the change callbacks throw
 * until then. Elements that are not TabItems are ignored.
 */
using System.Windows;
using System.Windows.Controls;

using Selvelix.WPF.Utils.Extensions;

using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.Helpers;

public static class TabItemHelper
{
    public static readonly DependencyProperty NavigationKeyProperty =
        DependencyProperty.RegisterAttached("NavigationKey", typeof(string), typeof(TabItemHelper), new PropertyMetadata(default(string), OnNavigationKeyChanged));

    public static readonly DependencyProperty IsSearchableProperty =
        DependencyProperty.RegisterAttached("IsSearchable", typeof(bool), typeof(TabItemHelper), new PropertyMetadata(false, OnIsSearchableChanged));
    
    private static ITabNavigationService? _tabNavigation;
    private static ISearchService? _searchService;
    private static bool _initialized;

    /// <summary>
    /// A second call throws, so the services stay fixed for the life of the process.
    /// </summary>
    public static void Init(ITabNavigationService tabNavigation, ISearchService searchService)
    {
        if (_initialized)
        {
            throw new InvalidOperationException("Already initialized");
        }
        
        _tabNavigation = tabNavigation;
        _searchService = searchService;
        _initialized = true;
    }

    public static void SetNavigationKey(DependencyObject element, string value)
    {
        element.SetValue(NavigationKeyProperty, value);
    }

    public static string GetNavigationKey(DependencyObject element)
    {
        return (string)element.GetValue(NavigationKeyProperty);
    }

    public static void SetIsSearchable(DependencyObject element, bool value)
    {
        element.SetValue(IsSearchableProperty, value);
    }

    public static bool GetIsSearchable(DependencyObject element)
    {
        return (bool)element.GetValue(IsSearchableProperty);
    }

    /// <summary>
    /// Walks outward through each enclosing TabItem and returns false as soon as one is disabled.
    /// With no enclosing TabItem the result is true.
    /// </summary>
    public static bool IsNavigationEnabled(DependencyObject element)
    {
        for (var parent = element.FindAncestor<TabItem>(tryLogicalTree: false); parent != null;
                parent = parent.FindAncestor<TabItem>(tryLogicalTree: false))
        {
            if (!parent.IsEnabled)
            {
                return false;
            }
        }

        return true;
    }

    private static void OnNavigationKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (!_initialized)
        {
            throw new InvalidOperationException("Not initialized");
        }
        
        if (d is not TabItem tabItem)
        {
            return;
        }

        // A key change first unregisters the old key and then registers the tab under the new one.
        // Clearing the key to null only unregisters.
        if (e.OldValue is string oldKey)
        {
            // ReSharper disable once NullableWarningSuppressionIsUsed
            _tabNavigation!.Unregister(oldKey);
        }

        if (e.NewValue is string newKey)
        {
            // ReSharper disable once NullableWarningSuppressionIsUsed
            _tabNavigation!.Register(newKey, tabItem);
        }
    }
    
    private static void OnIsSearchableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (!_initialized)
        {
            throw new InvalidOperationException("Not initialized");
        }
        
        if (d is not TabItem tabItem)
        {
            return;
        }

        // This callback fires only on an actual change. Setting false on a tab that still has the
        // default false therefore never calls Unregister.
        if (e.NewValue is true)
        {
            _searchService!.Register(tabItem);
        }
        else
        {
            _searchService!.Unregister(tabItem);
        }
    }
}
