/*
 * Summarises a temperature test result for a dialog. IsSuccessful is copied from the response
 * model once at construction, and TestName stays null until it is set. ShowDetails opens a modal
 * popup owned by the application's main window. CloseCommand sets the host Window's DialogResult
 * to false.
 */
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Device.Models;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class TestTemperatureResultViewModel : ViewModelBase
{
    private readonly TempResponseModel _model;
    private string _testName;
    private bool _result;

    public TestTemperatureResultViewModel(TempResponseModel model)
    {
        _model = model;
        IsSuccessful = model.IsSuccessful;
        ShowDetailsCommand = new RelayCommand(_ => ShowDetails());
        CloseCommand = new RelayCommand(c  => Close(c));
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

    public IRelayCommand CloseCommand { get; }

    private void ShowDetails()
    {
        var viewModel = new TestTemperatureResultDetailViewModel(_model);
        var window = new PopupWindows.PopupWindow();
        window.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
        window.Owner = System.Windows.Application.Current.MainWindow;
        window.DataContext = viewModel;

        // Blocks until the detail popup closes; the detail view model's own CloseCommand ends it
        // with true.
        window.ShowDialog();
    }

    private void Close(object commandParameter)
    {
        var window = (System.Windows.Window)commandParameter;
        Guard.IsNotNullInContext(window, nameof(window));
        window.DialogResult = false;
    }
    
}
