/*
 * Code-behind for an inline headset panel that starts its MyHeadsetViewModel when that model
 * becomes the data context and stops the one it replaces.
 */
using System.Windows;
using System.Windows.Controls;
using Selvelix.WPF.Utils.Helpers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls;

public partial class DorranixMyHeadsetInlinedUserControl : UserControl
{
    public DorranixMyHeadsetInlinedUserControl()
    {
        InitializeComponent();
    }


    #region event handlers

    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (DesignerHelper.IsInDesignMode()) return;

        // The new view model is initialized before the old one is uninitialized, and a null or
        // other-typed value on either side is skipped.
        if (e.NewValue is MyHeadsetViewModel newViewModel) newViewModel.Initialize();
        if (e.OldValue is MyHeadsetViewModel oldViewModel) oldViewModel.Uninitialize();
    }

    #endregion event handlers
}
