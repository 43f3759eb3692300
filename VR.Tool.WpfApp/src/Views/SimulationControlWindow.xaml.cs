/*
 * Window for simulation control. The view-model constructor sets DataContext after
 * InitializeComponent, so XAML bindings attach first and then pick up the view model when
 * DataContext changes.
 */
using VR.Tool.WpfApp.ViewModels;
using System.Windows;

namespace VR.Tool.WpfApp.Views;

/// <summary>
/// Interaction logic for SimulationControlWindow.xaml
/// </summary>
public partial class SimulationControlWindow : Window
{
    public SimulationControlWindow() : base()
    {
        InitializeComponent();
    }

    public SimulationControlWindow(SimulationControlViewModel simulationControlViewModel) : base()
    {
        InitializeComponent();
        DataContext = simulationControlViewModel;
    }
}
