/*
 * User control that records which view model a radio button selected. RadioButton_Checked takes
 * the checked button's DataContext, and if it is a ViewModelBase different from the current one,
 * stores it in the SelectedViewModel dependency property, where bindings can read or set it.
 */
using Selvelix.WPF.Utils.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace VR.Tool.WpfApp.Views;

/// <summary>
/// Interaction logic for WizardView.xaml
/// </summary>
public partial class WizardView : UserControl
{
    public static readonly DependencyProperty SelectedViewModelProperty =
        DependencyProperty.Register("SelectedViewModel", typeof(ViewModelBase), typeof(WizardView), new PropertyMetadata(null, OnSelectedViewModelPropertyChanged));

    /// <summary>
    /// The setter only runs for direct code assignments; bindings and styles call SetValue
    /// themselves.
    /// </summary>
    public ViewModelBase SelectedViewModel
    {
        get => (ViewModelBase)GetValue(SelectedViewModelProperty);
        set => SetValue(SelectedViewModelProperty, value);
    }

    /// <summary>
    /// The callback is empty, so changing SelectedViewModel has no side effects inside this
    /// control.
    /// </summary>
    private static void OnSelectedViewModelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }

    public WizardView()
    {
        InitializeComponent();
    }

    private void RadioButton_Checked(object sender, RoutedEventArgs e)
    {
        if (sender is RadioButton button && button.DataContext is ViewModelBase viewModel)
        {
            // Skips reassignment when the same view model is checked again.
            if (viewModel != SelectedViewModel)
            {
                SelectedViewModel = viewModel;
            }
        }
    }
}
