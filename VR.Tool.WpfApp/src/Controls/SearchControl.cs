/*
 * Drives a search box with a results popup. Every change of SearchText runs a query through
 * SearchService with the template text box's current text. The hits go into SearchResult and the
 * popup opens; when the box is empty, both are cleared instead. NavigateCommand, given a result's
 * key, closes the popup, empties the box and passes the key to NavigationService. Both paths use
 * the template parts found in OnApplyTemplate, so the template must be applied and the services
 * set before either runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.WpfApp.Services;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.Controls;

[TemplatePart(Name = "PART_SearchBox", Type = typeof(TextBox))]
[TemplatePart(Name = "PART_ResultPopup", Type = typeof(Popup))]
public class SearchControl : Control
{
    private TextBox _searchBox;

    private Popup _resultPopup;

    /// <summary>
    /// The command parameter is cast to string, so the bound parameter must be a string key or
    /// null.
    /// </summary>
    public SearchControl() =>
        NavigateCommand = new RelayCommand(p => Navigate((string)p));

    public static readonly DependencyProperty SearchTextProperty =
        DependencyProperty.Register("SearchText", typeof(string), typeof(SearchControl), new PropertyMetadata(null, OnSearchTextChanged));

    public string SearchText
    {
        get => (string)GetValue(SearchTextProperty);
        set => SetValue(SearchTextProperty, value);
    }

    public static readonly DependencyProperty SearchResultProperty =
        DependencyProperty.Register("SearchResult", typeof(SearchResult[]),
            typeof(SearchControl));

    public SearchResult[] SearchResult
    {
        get => (SearchResult[])GetValue(SearchResultProperty);
        set => SetValue(SearchResultProperty, value);
    }

    public static readonly DependencyProperty SearchServiceProperty =
        DependencyProperty.Register("SearchService", typeof(ISearchService),
            typeof(SearchControl));

    public ISearchService SearchService
    {
        get => (ISearchService)GetValue(SearchServiceProperty);
        set => SetValue(SearchServiceProperty, value);
    }

    public static readonly DependencyProperty NavigationServiceProperty =
        DependencyProperty.Register("NavigationService", typeof(INavigationService),
            typeof(SearchControl));

    public INavigationService NavigationService
    {
        get => (INavigationService)GetValue(NavigationServiceProperty);
        set => SetValue(NavigationServiceProperty, value);
    }

    public System.Windows.Input.ICommand NavigateCommand { get; }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // The box is cast directly and gets its LostFocus handler at once, while the popup uses a
        // soft cast. A missing popup therefore shows up only later, at the Guard checks in Search
        // or Navigate.
        _searchBox = (TextBox)GetTemplateChild("PART_SearchBox");
        _searchBox.LostFocus += SearchBox_LostFocus;
        _resultPopup = GetTemplateChild("PART_ResultPopup") as Popup;
    }

    private static void OnSearchTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is SearchControl control)
        {
            control.Search();
        }
    }

    /// <summary>
    /// Clears whatever was typed whenever the box loses focus; the results popup is not touched
    /// here.
    /// </summary>
    private void SearchBox_LostFocus(object sender, RoutedEventArgs e)
    {
        ((TextBox)sender).Text = string.Empty;
    }

    private void Search()
    {
        Guard.IsNotNullInContext(SearchService);
        Guard.IsNotNullInContext(_searchBox);
        Guard.IsNotNullInContext(_resultPopup);

        // The query uses the box's Text, not the new SearchText value. Any non-empty text, even
        // one character, runs a search.
        if (_searchBox.Text.Length >= 1)
        {
            SearchResult = SearchService.Search(_searchBox.Text);
            _resultPopup.IsOpen = true;
        }
        else
        {
            SearchResult = null;
            _resultPopup.IsOpen = false;
        }
    }

    private void Navigate(string navigationKey)
    {
        Guard.IsNotNullInContext(_resultPopup);
        Guard.IsNotNullInContext(_searchBox);
        Guard.IsNotNullInContext(NavigationService);

        // Closing and clearing happen before navigation, so the popup is already shut when the
        // navigation call runs.
        _resultPopup.IsOpen = false;
        _searchBox.Text = string.Empty;
        NavigationService.Navigate(navigationKey);
    }
}
