/*
 * Code-behind for an icon row whose SocialNetworkIconsViewModel is passed in through the
 * constructor and used as the binding source.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls;

public partial class SocialNetworkIconsUserControl : UserControl
{
    #region constructors

    public SocialNetworkIconsUserControl(SocialNetworkIconsViewModel viewmodel)
    {
        // The data context is set before InitializeComponent, so the XAML's bindings find it
        // immediately.
        DataContext = viewmodel;
        InitializeComponent();
    }

    #endregion
}
