/*
 * Code-behind for a SteamVR driver wizard page that ties the event subscriptions of its
 * WizardSteamVrDriverPageViewModel to its data context: a model is subscribed while it is the
 * context and unsubscribed once it is replaced.
 */
using System.Windows;
using System.Windows.Controls;
using Selvelix.WPF.Utils.Helpers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.Wizard.Dorranix;

/// <summary>
///     Interaction logic for DorranixWizardSteamVrDriverPageUserControl.xaml
/// </summary>
public partial class DorranixWizardSteamVrDriverPageUserControl : UserControl
{
    public DorranixWizardSteamVrDriverPageUserControl()
    {
        InitializeComponent();
    }


    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Skipped in the designer so design-time previews do not hook up the model's events.
        if (DesignerHelper.IsInDesignMode()) return;

        // The old model is unregistered before the new one registers; setting the context to null
        // only unregisters the previous model.
        if (e.OldValue is WizardSteamVrDriverPageViewModel oldViewModel) oldViewModel.UnregisterEvents();
        if (e.NewValue is WizardSteamVrDriverPageViewModel newViewModel) newViewModel.RegisterEvents();
    }
}
