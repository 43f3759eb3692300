/*
 * Rendering settings page; the constructor's view model becomes the data context for every binding
 * in its markup.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.RenderingSettings;

/// <summary>
/// Interaction logic for RenderingSettingsDorranixUserControl.xaml
/// </summary>
public partial class RenderingSettingsDorranixUserControl : UserControl
{
    public RenderingSettingsDorranixUserControl(RenderingSettingsViewModel viewModel)
    {
        // Assigned before InitializeComponent so the created elements inherit it from the start.
        DataContext = viewModel;

        InitializeComponent();
    }
}
