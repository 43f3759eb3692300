/*
 * Exposes one sensor's name and optional reading for binding, reading both from the wrapped model
 * on each access.
 */
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Device.Models;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class TestTemperatureValueViewModel : ViewModelBase
{
    private readonly TempResponseValuesModel _model;

    public TestTemperatureValueViewModel(TempResponseValuesModel model)
    {
        _model = model;
    }

    public string Name => _model.Name;

    public double? Value => _model.Value;
}
