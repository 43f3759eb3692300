/*
 * Code-behind for a hand-tracking wizard page that loads its XAML and handles data-context changes
 * without acting on either the old or the new view model.
 */
using System.Windows;
using System.Windows.Controls;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.UserControls.Wizard.Dorranix;

/// <summary>
///     Interaction logic for DorranixWizardHandTrackingPageUserControl.xaml
/// </summary>
public partial class DorranixWizardHandTrackingPageUserControl : UserControl
{
    public DorranixWizardHandTrackingPageUserControl()
    {
        InitializeComponent();
    }


    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (DesignerHelper.IsInDesignMode())
        {
        }
    }
}
