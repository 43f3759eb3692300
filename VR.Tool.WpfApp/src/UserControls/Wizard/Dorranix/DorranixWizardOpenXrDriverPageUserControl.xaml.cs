/*
 * Code-behind for an OpenXR driver wizard page that ties the event subscriptions of its
 * WizardOpenXrDriverPageViewModel to its data context: a model is subscribed while it is the
 * context and unsubscribed once it is replaced.
 */
using System.Windows;
using System.Windows.Controls;
using Selvelix.WPF.Utils.Helpers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.Wizard.Dorranix;

/// <summary>
///     Interaction logic for DorranixWizardOpenXrDriverPageUserControl.xaml
/// </summary>
public partial class DorranixWizardOpenXrDriverPageUserControl : UserControl
{
    public DorranixWizardOpenXrDriverPageUserControl()
    {
        InitializeComponent();
    }


    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // In the designer no subscriptions are made, so the model's event wiring does not run at
        // design time.
        if (DesignerHelper.IsInDesignMode()) return;

        // Unsubscribe first, then subscribe; switching from model A to B calls A.UnregisterEvents
        // and then B.RegisterEvents, and clearing the context only unregisters A.
        if (e.OldValue is WizardOpenXrDriverPageViewModel oldViewModel) oldViewModel.UnregisterEvents();
        if (e.NewValue is WizardOpenXrDriverPageViewModel newViewModel) newViewModel.RegisterEvents();
    }
}
