/*
 * Picks the DataTemplate for each wizard page view model by combining the item's runtime type with
 * the headset type of the running device. Outside the designer it reads the headset type from the
 * service locator, finds the enclosing WizardView, and looks the template up by key in that
 * window's resources. Pages with per-headset layouts use keys ending in Vrg or Dorranix, while
 * unlisted item types fall back to the implicit template keyed by their type.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using Selvelix.Common;
using Selvelix.WPF.Utils.Extensions;
using Selvelix.WPF.Utils.Helpers;
using VR.Tool.Common;
using VR.Tool.Device.Enums;
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Dorranix;
using VR.Tool.WpfApp.ViewModels.Vrg;
using VR.Tool.WpfApp.Views;

namespace VR.Tool.WpfApp.DataTemplateSelectors;

public class WizardDataTemplateSelector : DataTemplateSelector
{
    public override DataTemplate? SelectTemplate(object? item, DependencyObject container)
    {
        // In the designer no template is chosen, so the service locator and window lookups are
        // never reached.
        return DesignerHelper.IsInDesignMode()
            ? null
            : SelectDataTemplate(item, container);
    }

    /// <summary>
    /// The summary page has only a Dorranix template. VrgWizardDriversPageViewModel has only an
    /// Elletor one and throws InvalidOperationException for Dorranix. The hand-tracking page uses
    /// one template whatever the headset, and a null item gets a null template. The type patterns
    /// are tested in order, so a derived view model that matches an earlier case takes that case's
    /// template.
    /// </summary>
    private static DataTemplate? SelectDataTemplate(object? item, DependencyObject container)
    {
        // The headset type is looked up on every call rather than stored.
        var deviceType = ServiceLocator.Instance.ServiceProvider.GetHeadsetType();
        // The container must have a WizardView ancestor, and true lets the search use the logical
        // tree. The string names the checked expression for the guard.
        var window = Guard.IsNotNullInContext(container.FindAncestor<WizardView>(true),
            "container.FindAncestor<WizardView>(tryLogicalTree: true)");

        // Headset types other than Vrg and Dorranix throw NotImplementedException. FindResource
        // throws if a key is missing from the window's resources.
        return item switch
        {
            WizardWelcomePageViewModel => deviceType switch
            {
                HeadsetType.Elletor => (DataTemplate)window.FindResource("WizardWelcomePageViewModelVrg"),
                HeadsetType.Dorranix => (DataTemplate)window.FindResource("WizardWelcomePageViewModelDorranix"),
                _ => throw new NotImplementedException()
            },
            WizardConnectionPageViewModel => deviceType switch
            {
                HeadsetType.Elletor => (DataTemplate)window.FindResource("WizardConnectionPageViewModelVrg"),
                HeadsetType.Dorranix => (DataTemplate)window.FindResource("WizardConnectionPageViewModelDorranix"),
                _ => throw new NotImplementedException()
            },
            WizardOpenXrDriverPageViewModel => deviceType switch
            {
                HeadsetType.Elletor => (DataTemplate)window.FindResource("WizardOpenXrDriverPageViewModelVrg"),
                HeadsetType.Dorranix => (DataTemplate)window.FindResource("WizardOpenXrDriverPageViewModelDorranix"),
                _ => throw new NotImplementedException()
            },
            WizardSteamVrDriverPageViewModel => deviceType switch
            {
                HeadsetType.Elletor => (DataTemplate)window.FindResource("WizardSteamVrDriverPageViewModelVrg"),
                HeadsetType.Dorranix => (DataTemplate)window.FindResource("WizardSteamVrDriverPageViewModelDorranix"),
                _ => throw new NotImplementedException()
            },
            WizardSummaryPageViewModel => deviceType switch
            {
                HeadsetType.Dorranix => (DataTemplate)window.FindResource("WizardSummaryPageViewModelDorranix"),
                _ => throw new NotImplementedException()
            },
            WizardReadyToGoPageViewModel => deviceType switch
            {
                HeadsetType.Elletor => (DataTemplate)window.FindResource("WizardReadyToGoPageViewModelVrg"),
                HeadsetType.Dorranix => (DataTemplate)window.FindResource("WizardReadyToGoPageViewModelDorranix"),
                _ => throw new NotImplementedException()
            },
            VrgWizardDriversPageViewModel => deviceType switch
            {
                HeadsetType.Elletor => (DataTemplate)window.FindResource("VrgWizardDriversPageViewModel"),
                HeadsetType.Dorranix => throw new InvalidOperationException(
                    $"{typeof(VrgWizardDriversPageViewModel)} is only available for ${nameof(HeadsetType.Elletor)}"),
                _ => throw new NotImplementedException()
            },
            WizardHandTrackingDorranixViewModel => (DataTemplate)window.FindResource("WizardHandTrackingPageViewModelDorranix"),
            null => null,
            _ => (DataTemplate)window.FindResource(new DataTemplateKey(item.GetType()))
        };
    }
}
