/*
 * Holds the data for the update confirmation dialog and records how it was closed: both commands
 * hide it, and only Confirm sets Confirmed.
 */
using System.Windows.Input;
using Selvelix.Common.Bindable;
using Selvelix.WPF.Utils.Commands;

namespace VR.Tool.WpfApp.ViewModels;

public class OnlineUpdateConfirmationWindowViewModel : BindableBase
{
    /// <summary>
    /// Starts true. Both commands set it false, which signals the dialog to close.
    /// </summary>
    private bool _isShown = true;
    
    public OnlineUpdateConfirmationWindowViewModel(string title, string version, string releaseNotes)
    {
        Title = title;
        Version = version;
        ReleaseNotesHtml = releaseNotes;
        CloseCommand = new RelayCommand(_ => Close());
        ConfirmCommand = new RelayCommand(_ => Confirm());
    }

    public ICommand CloseCommand { get; }
    public ICommand ConfirmCommand { get; }
    
    public string Title { get; }
    public string Version { get; }
    public string ReleaseNotesHtml { get; }


    public bool Confirmed { get; private set; }
    public bool IsShown
    {
        get => _isShown;
        set => SetProperty(ref _isShown, value);
    }

    
    /// <summary>
    /// Confirmed is set before IsShown, so anything reacting to the hide already sees the final
    /// answer.
    /// </summary>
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
