/*
 * Builds the detail list for a temperature test, with one value view model per sensor in the
 * response. Items are added once, in the model's order, during construction, so sensors added to
 * the model later are not shown. CloseCommand closes the hosting Window with DialogResult true.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.Device.Models;
using ViewModelBase = Selvelix.WPF.Utils.ViewModels.ViewModelBase;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class TestTemperatureResultDetailViewModel : ViewModelBase
{
    private readonly TempResponseModel _model;

    public ObservableCollection<TestTemperatureValueViewModel> Sensors { get; } =
        new ObservableCollection<TestTemperatureValueViewModel>();

    public TestTemperatureResultDetailViewModel(TempResponseModel model)
    {
        _model = model;
        CloseCommand = new RelayCommand(c => Close(c));

        foreach (var sensor in _model.Sensors)
        {
            Sensors.Add(new TestTemperatureValueViewModel(sensor));
        }
    }

    public IRelayCommand CloseCommand { get; }

    private void Close(object commandParameter)
    {
        var window = (Window)commandParameter;
        Guard.IsNotNullInContext(window, nameof(window));
        window.DialogResult = true;
    }
}
