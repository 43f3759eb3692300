/*
 * Shows the pass or fail outcome of a sensor test step and opens its details on request. Stop and
 * Next take the hosting Window as command parameter and set its DialogResult to false or true,
 * which ends that dialog with the user's choice.
 */
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Device.Models;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class TestSensorStep12ResultViewModel : ViewModelBase
{
    /// <summary>
    /// Kept so each ShowDetails call builds a fresh detail view model over the same response.
    /// </summary>
    private readonly SensorTestResponseModel _model;
    private string _testName;
    private bool _result;

    public TestSensorStep12ResultViewModel(SensorTestResponseModel model)
    {
        _model = model;
        IsSuccessful = model.IsSuccessful;
        ShowDetailsCommand = new RelayCommand(_ =>  ShowDetails());
        StopTestCommand = new RelayCommand(c => StopTest(c));
        NextCommand = new RelayCommand(c => Next(c));
    }

    public string TestName
    {
        get => _testName;
        set => SetProperty(ref _testName, value);
    }

    public bool IsSuccessful
    {
        get => _result;
        set => SetProperty(ref _result, value);
    }

    public IRelayCommand ShowDetailsCommand { get; }

    public IRelayCommand StopTestCommand { get; }

    public IRelayCommand NextCommand { get; }

    private void ShowDetails()
    {
        var viewModel = new SensorTestResponseViewModel(_model);
        var window = new PopupWindows.PopupWindow();
        window.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
        window.Owner = System.Windows.Application.Current.MainWindow;
        window.DataContext = viewModel;

        // Setting DialogResult to true closes the popup, so confirming returns control from
        // ShowDialog below.
        viewModel.ConfirmDialogCommand = new RelayCommand(_ => window.DialogResult = true);

        window.ShowDialog();
    }

    private void StopTest(object commandParameter)
    {
        // A non-Window parameter throws on this cast, while null passes the cast and is stopped by
        // the guard.
        var window = (System.Windows.Window)commandParameter;
        Guard.IsNotNullInContext(window, nameof(window));
        window.DialogResult = false;
    }

    private void Next(object commandParameter)
    {
        var window = (System.Windows.Window)commandParameter;
        Guard.IsNotNullInContext(window, nameof(window));
        window.DialogResult = true;
    }
}
