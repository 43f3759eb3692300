/*
 * Headset view that gets its view model through DataContext and ties the view model's lifetime to
 * it. A new MyHeadsetViewModel is initialized and the old one is uninitialized.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;
using System.Windows;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.UserControls;

public partial class MyHeadsetDorranixUserControl : UserControl
{
    public MyHeadsetDorranixUserControl()
    {
        InitializeComponent();
    }

    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // In the designer, no view model is initialized or released.
        if (DesignerHelper.IsInDesignMode())
            return;

        // The incoming view model is initialized before the outgoing one is uninitialized. A
        // context that is not a MyHeadsetViewModel is skipped.
        if (e.NewValue is MyHeadsetViewModel newVm)
            newVm.Initialize();
        if (e.OldValue is MyHeadsetViewModel oldVm)
            oldVm.Uninitialize();
    }
}
