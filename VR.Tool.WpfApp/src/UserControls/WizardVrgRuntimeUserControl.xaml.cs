/*
 * Code-behind for a runtime wizard page that ties the event subscriptions of its
 * WizardElletorRuntimeViewModel to its data context, unsubscribing a model once it is replaced.
 */
using System.Windows;
using System.Windows.Controls;
using Selvelix.WPF.Utils.Helpers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls;

public partial class WizardVrgRuntimeUserControl : UserControl
{
    #region constructors

    public WizardVrgRuntimeUserControl()
    {
        InitializeComponent();
    }

    #endregion

    #region event handlers

    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // The designer is skipped so no subscriptions happen in previews.
        if (DesignerHelper.IsInDesignMode()) return;

        // Unsubscribing precedes subscribing: going from A to B calls A.UnregisterEvents and then
        // B.RegisterEvents, and other-typed or null values are skipped.
        if (e.OldValue is WizardElletorRuntimeViewModel oldViewModel) oldViewModel.UnregisterEvents();
        if (e.NewValue is WizardElletorRuntimeViewModel newViewModel) newViewModel.RegisterEvents();
    }

    #endregion event handlers
}
