/*
 * Finds which registered WPF tabs contain a given text and describes them as SearchResult records.
 * Tabs are added with Register and removed with Unregister. Search first rebuilds the cached texts
 * of every registered tab by walking its element tree in GetSearchableTexts, then matches those
 * texts. GetTabItemPath names each hit by its chain of enclosing tab headers.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Extensions.Logging;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.Services;

/// <summary>
/// Occurrence holds the search text, not the matched text, so value equality lets Search merge
/// every hit inside one tab into a single result.
/// </summary>
public record SearchResult(string Occurrence, string Path, string NavigationKey, bool IsNavigationEnabled);

public class SearchService : ISearchService
{
    private readonly ILogger<SearchService> _logger;
    /// <summary>
    /// Maps each registered tab to the texts found at the last search; each call to Search
    /// overwrites every entry.
    /// </summary>
    private Dictionary<TabItem, string[]> _tabItems = new();

    public SearchService(ILogger<SearchService> logger)
    {
        _logger = logger;
    }
    /// <summary>
    /// Inherits lets descendants pick up the value, so setting it true on a container hides its
    /// whole subtree from GetSearchableTexts.
    /// </summary>
    public static readonly DependencyProperty IsNotSearchableProperty = DependencyProperty.RegisterAttached("IsSearchable", typeof(bool), typeof(SearchService), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

    public static void SetIsNotSearchable(DependencyObject element, bool value) { element.SetValue(IsNotSearchableProperty, value); }
    public static bool GetIsNotSearchable(DependencyObject element) { return (bool)element.GetValue(IsNotSearchableProperty); }

    public void Register(TabItem tabItem)
    {
        // Dictionary.Add throws ArgumentException if the same tab is registered twice.
        _tabItems.Add(tabItem, Array.Empty<string>());
    }

    public void Unregister(TabItem tabItem)
    {
        _tabItems.Remove(tabItem);
    }

    public SearchResult[] Search(string searchText)
    {
        // The texts are rebuilt before matching, so content that changed since the last search is
        // reflected.
        foreach (var tabItem in _tabItems.Keys)
        {
            UpdateSearchableTexts(tabItem);
        }

        var searchResults = new List<SearchResult>();
        foreach (var (tabItem, searchableTexts) in _tabItems)
        {
            foreach (var item in searchableTexts)
            {
                // Substring match that ignores case under the current culture, so "aud" matches
                // "Audio".
                if (!item.Contains(searchText, StringComparison.CurrentCultureIgnoreCase)) continue;
                var searchResult = new SearchResult(searchText, GetTabItemPath(tabItem),
                    TabItemHelper.GetNavigationKey(tabItem), TabItemHelper.IsNavigationEnabled(tabItem));
                if (!searchResults.Contains(searchResult))
                {
                    searchResults.Add(searchResult);
                }
            }
        }

        return searchResults.ToArray();
    }

    /// <summary>
    /// Checks ancestors only, not the object itself, following logical parents until an instance of
    /// T or a subclass is found, or null when none exists.
    /// </summary>
    private T? FindLogicalAncestor<T>(DependencyObject dependencyObject) where T : DependencyObject
    {
        var parent = dependencyObject;
        do
        {
            parent = LogicalTreeHelper.GetParent(parent);
        } while (parent is not null && parent.GetType() != typeof(T) && !parent.GetType().IsSubclassOf(typeof(T)));

        return parent as T;
    }

    private string GetTabItemPath(TabItem tabItem)
    {
        var parent = FindLogicalAncestor<TabItem>(tabItem);
        if (parent is null)
        {
            return GetTabItemIdentification(tabItem);
        }

        // Recurses outward, so "Audio" nested in "Settings" yields "Settings-Audio".
        return GetTabItemPath(parent) + "-" + GetTabItemIdentification(tabItem);
    }

    private string GetTabItemIdentification(TabItem tabItem)
    {
        return (tabItem.Header)?.ToString() ?? "Unknown";
    }

    private void UpdateSearchableTexts(TabItem tabItem)
    {
        _tabItems[tabItem] = GetSearchableTexts(tabItem);
    }

    private string[] GetSearchableTexts(DependencyObject control)
    {
        // An excluded element contributes nothing, not even its children.
        if (GetIsNotSearchable(control))
        {
            return [];
        }
        var texts = new List<string>();
        // A tab's header comes first, before the switch also searches its content as a
        // ContentControl.
        if (control is TabItem tabItem)
        {
            var text = tabItem.Header?.ToString();
            if (text is not null)
            {
                texts.Add(text);
            }
        }

        switch (control)
        {
            case Label label:
            {
                // Only string content counts; a Label holding an element is not searched further,
                // because this case precedes the ContentControl case.
                if (label.Content is string text && !string.IsNullOrEmpty(text))
                {
                    texts.Add(text);
                }
                break;
            }

            case TextBlock textBlock:
            {
                if (!string.IsNullOrEmpty(textBlock.Text))
                {
                    texts.Add(textBlock.Text);
                }

                break;
            }
            case ComboBox comboBox when comboBox.ItemsSource is not null:
            {
                // A CollectionView is unwrapped so the pattern checks below see the underlying
                // collection's type.
                var sourceCollection = comboBox.ItemsSource is ICollectionView collectionView
                    ? collectionView.SourceCollection
                    : comboBox.ItemsSource;

                switch (sourceCollection)
                {
                    // Covariance lets any IEnumerable of strings, such as List<string>, match
                    // here.
                    case IEnumerable<string> stringItems:
                        texts.AddRange(stringItems);
                        break;
                    case IEnumerable<ISearchable> searchableItems:
                        texts.AddRange(searchableItems.Select(c => c.ToString() ?? string.Empty).Where(c => !string.IsNullOrWhiteSpace(c)));
                        break;
                    default:
                        _logger.LogError($"{nameof(SearchService)}: Unsupported collection type: {comboBox.ItemsSource.GetType()}.");
                        break;
                }

                break;
            }
            // A ContentControl whose content is not an element, such as plain text, falls to the
            // default case and is read through its visual children.
            case ContentControl { Content: DependencyObject content }:
            {
                texts.AddRange(GetSearchableTexts(content));
                break;
            }
            default:
            {
                // Only the visual tree that currently exists is read.
                var childrenCount = VisualTreeHelper.GetChildrenCount(control);
                for (var i = 0; i < childrenCount; i++)
                {
                    var child = VisualTreeHelper.GetChild(control, i);
                    texts.AddRange(GetSearchableTexts(child));
                }

                break;
            }
        }
        // Distinct drops repeats, such as a header that also appears as a label.
        return texts.Distinct().ToArray();
    }
}
