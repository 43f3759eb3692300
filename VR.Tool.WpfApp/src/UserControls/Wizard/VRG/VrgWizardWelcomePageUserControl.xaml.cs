/*
 * Code-behind for a wizard welcome page that starts its WizardWelcomePageViewModel when that model
 * becomes the data context and stops the one it replaces.
 */
using System.Windows;
using System.Windows.Controls;
using Selvelix.WPF.Utils.Helpers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.Wizard.VRG;

public partial class VrgWizardWelcomePageUserControl : UserControl
{
    public VrgWizardWelcomePageUserControl()
    {
        InitializeComponent();
    }

    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // At design time no view model is started or stopped.
        if (DesignerHelper.IsInDesignMode()) return;

        // The new model is initialized before the old one is uninitialized, and a null or
        // other-typed value on either side is skipped.
        if (e.NewValue is WizardWelcomePageViewModel newViewModel) newViewModel.Initialize();
        if (e.OldValue is WizardWelcomePageViewModel oldViewModel) oldViewModel.Uninitialize();
    }
}
