/*
 * Hosts a keyboard-driven display quality test wizard: arrow keys step the view model through test
 * pages and on to further resolutions, while Enter or Escape close the dialog with a result. The
 * view model moves the window through its ChangeTestWindowLocation event. The window opens
 * maximized, double-click toggles between maximized and normal, and key-handling errors are logged
 * and shown in a popup.
 */
using Microsoft.Extensions.Logging;
using Selvelix.WPF.Utils.Localization;
using System;
using System.Windows;
using System.Windows.Input;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.WpfApp.EventArguments;
using VR.Tool.WpfApp.Localization;
using VR.Tool.WpfApp.ViewModels.FullTool; 

namespace VR.Tool.WpfApp.Views.Menu.FullTool
{
    /// <summary>
    /// Interaction logic for DisplayQualityTestingWindow.xaml
    /// </summary>
    public partial class DisplayQualityTestingWindow : Window
    {
        private readonly DisplayQualityTestWizardViewModel _viewModel;
        private readonly ILogger<DisplayQualityTestingWindow> _logger;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly ITranslationProvider _translationProvider;
        /// <summary>
        /// Lets the first relocation leave the window in its normal state; every later relocation
        /// re-maximizes it at the new position.
        /// </summary>
        private bool _locationChangedForTheFirstTime = true;

        public DisplayQualityTestingWindow
        (
            ILogger<DisplayQualityTestingWindow> logger,
            DisplayQualityTestWizardViewModel viewModel,
            IPopupWindowProvider popupWindowProvider,
            ITranslationProvider translationProvider
        )
        {
            InitializeComponent();
            this.DataContext = _viewModel = viewModel;
            _logger = logger;
            _popupWindowProvider = popupWindowProvider;
            _translationProvider = translationProvider;

            _viewModel.ChangeTestWindowLocation += ViewModel_ChangeTestWindowLocation;
        }
        public DisplayQualityTestWizardViewModel ViewModel => _viewModel;

        private void ViewModel_ChangeTestWindowLocation(object? sender, LocationChangedEventArgs e)
        {
            // Restoring to Normal first lets the new Left and Top take effect, since a maximized
            // window keeps its maximized bounds until restored.
            this.WindowState = WindowState.Normal;

            // Setting 0 first makes the next assignment a real change even when Left already
            // equals e.X + 1; for example e.X = 1920, e.Y = 0 places the window at 1921, 1.
            this.Left = 0.0;
            this.Left = e.X + 1.0;
            this.Top = e.Y + 1.0;

            if (_locationChangedForTheFirstTime)
            {
                _locationChangedForTheFirstTime = false;
            }
            else
            {
                // Re-maximizing after the move fills the screen that now holds the window.
                this.WindowState = WindowState.Maximized;
            }
        }

        /// <summary>
        /// async void because it is an event handler; the try block catches failures, including
        /// those from the awaited resolution step.
        /// </summary>
        private async void Window_KeyDownAsync(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    // Enter closes with DialogResult true and Escape with false; setting DialogResult
                    // requires the window to be shown with ShowDialog.
                    case Key.Enter:
                        DialogResult = true;
                        Close();
                        break;

                    case Key.Escape:
                        DialogResult = false;
                        Close();
                        break;

                    case Key.Left:
                        if (_viewModel.CanMoveBack)
                        {
                            _viewModel.MoveBack();
                        }
                        break;

                    // Right tries three things in order: the next step of the current run, then
                    // starting the next resolution, then closing once neither remains.
                    case Key.Right:
                        if (_viewModel.CanMoveForward)
                        {
                            _viewModel.MoveForward();
                        }
                        else
                        {
                            if (_viewModel.CanMoveToNextResolution)
                            {
                                await _viewModel.InitializeForOtherResolutionsAsync();
                            }
                            else
                            {
                                // A completed run closes with DialogResult true, like Enter.
                                DialogResult = true;
                                this.Close();
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log uses the resource string directly, while the popup uses the translated
                // text for the same key.
                _logger.LogError(ex, VR.Tool.WpfApp.Localization.Resources.DisplayQualityTestWizard_Error);
                _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation(nameof(VR.Tool.WpfApp.Localization.Resources.DisplayQualityTestWizard_Error)), PopupButtonType.Ok, true);
            }
        }

        private void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Any state other than Normal, including Minimized, goes back to Normal.
            if (WindowState == WindowState.Normal)
            {
                this.WindowState = WindowState.Maximized;
            }
            else
            {
                this.WindowState = WindowState.Normal;
            }
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // SourceInitialized fires once the window handle exists, so the wizard opens
            // maximized.
            this.WindowState = WindowState.Maximized;
        }
    }
}
