/*
 * Wizard welcome page that initializes each welcome view model it receives as data context and
 * uninitializes the one it replaces.
 */
using System.Windows;
using System.Windows.Controls;
using Selvelix.WPF.Utils.Helpers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.Wizard.Dorranix;

/// <summary>
/// Interaction logic for DorranixWizardWelcomePageUserControl.xaml
/// </summary>
public partial class DorranixWizardWelcomePageUserControl : UserControl
{
    public DorranixWizardWelcomePageUserControl()
    {
        InitializeComponent();
    }

    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // No view model setup runs in the designer.
        if (DesignerHelper.IsInDesignMode()) return;
        if (e.NewValue is WizardWelcomePageViewModel viewModel)
            viewModel.Initialize();
        // The new context is initialized first; a null or other-typed value on either side is
        // skipped.
        if (e.OldValue is WizardWelcomePageViewModel oldViewModel)
            oldViewModel.Uninitialize();
    }
}
