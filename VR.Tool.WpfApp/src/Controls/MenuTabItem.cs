/*
 * Builds a TabItem from a content element. The header is the translated headerKey, and an optional
 * navigation key and a searchable flag are attached through TabItemHelper. The content's
 * DataContext, read once in the constructor, drives the rest.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.Controls;

public class MenuTabItem<T> : TabItem where T : FrameworkElement
{
    public MenuTabItem(FrameworkElement content, string headerKey, bool isSearchable, string? navigationKey = null)
    {
        Header = TranslationManager.Instance.Translate(headerKey);
        Content = content;
        if (navigationKey is not null)
        {
            TabItemHelper.SetNavigationKey(this, navigationKey);
        }

        if (isSearchable)
        {
            TabItemHelper.SetIsSearchable(this, true);
        }

        // The DataContext must already be set on content. When it implements IDisablesTab, the
        // tab's IsEnabled follows IsTabEnabled one-way, and later DataContext changes are not
        // picked up.
        if (content.DataContext is IDisablesTab viewModel)
        {
            var binding = new Binding(nameof(viewModel.IsTabEnabled))
            {
                Source = content.DataContext,
                Mode = BindingMode.OneWay
            };
            SetBinding(IsEnabledProperty, binding);
        }

        if (content.DataContext is ViewModelBase viewModelBase)
        {
            // Assigned even when navigationKey is null, which clears any key the view model
            // already held.
            viewModelBase.NavigationKey = navigationKey;
        }
    }
}
