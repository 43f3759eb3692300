/*
 * Holds the result of a mixed reality streaming connection test for display, passing through the
 * model's info text and success flag. Both commands hide the view by setting IsShown to false and
 * differ only in the Confirmed value they leave. Confirmed is set before IsShown, so it already
 * holds the answer when the IsShown change is raised.
 */
using Selvelix.WPF.Utils.Commands;
using Selvelix.Common.Bindable;
using VR.Tool.Core.Settings;
using VR.Tool.Device.Models;

namespace VR.Tool.WpfApp.ViewModels;

public class MixedRealityConnectionTestResultViewModel : BindableBase
{
    private readonly ApplicationSettings _applicationSettings;
    private bool _isShown = true;

    public MixedRealityConnectionTestResultViewModel(ApplicationSettings applicationSettings, MrStreamingConnectionInfoModel model)
    {
        _applicationSettings = applicationSettings;
        // Both commands can always execute.
        CloseCommand = new RelayCommand(_ => Close(), () => true);
        ConfirmCommand = new RelayCommand(_ => Confirm(), () => true);
        Model = model;
    }

    public MrStreamingConnectionInfoModel Model { get; }
    public ApplicationSettings ApplicationSettings => _applicationSettings;
    public string InfoString => Model.InfoString;
    public bool TestSuccessful => Model.TestSuccessful;
    /// <summary>
    /// Has no change notification; it starts false and only the two commands change it.
    /// </summary>
    public bool Confirmed { get; private set; }

    public bool IsShown
    {
        get { return _isShown; }
        set { SetProperty(ref _isShown, value); }
    }

    public System.Windows.Input.ICommand CloseCommand { get; }
    public System.Windows.Input.ICommand ConfirmCommand { get; }

    private void Confirm()
    {
        Confirmed = true;
        IsShown = false;
    }

    private void Close()
    {
        Confirmed = false;
        IsShown = false;
    }
}
