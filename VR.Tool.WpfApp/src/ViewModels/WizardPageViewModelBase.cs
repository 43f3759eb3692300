/*
 * Base for wizard pages. It holds the bindable result, navigation commands, background image and
 * skip flag. Start and end hooks complete at once unless a page overrides them. A page result
 * stays null until the page sets it.
 */
using System.Windows.Input;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels;

public abstract class WizardPageViewModelBase : ViewModelBase
{
    private ICommand _navigateToNext;
    private ICommand _skip;
    private WizardPageResult? _wizardPageResult;
    private string _backgroundImageSource;
    private bool _isEnabledToSkip;

    /// <summary>
    /// Every page must implement this. Pages with no running work leave the body empty.
    /// </summary>
    public abstract void CancelOperations();

    public WizardPageResult? WizardPageResult
    {
        get => _wizardPageResult;
        set => SetProperty(ref _wizardPageResult, value);
    }

    public ICommand NavigateToNext
    {
        get => _navigateToNext;
        set => SetProperty(ref _navigateToNext, value);
    }

    public ICommand Skip
    {
        get => _skip;
        set => SetProperty(ref _skip, value);
    }

    /// <summary>
    /// Path to the background image. Null if there is not a background image for this page.
    /// </summary>
    public string BackgroundImageSource
    {
        get => _backgroundImageSource;
        set => SetProperty(ref _backgroundImageSource, value);
    }

    public bool IsEnabledToSkip
    {
        get => _isEnabledToSkip;
        set => SetProperty(ref _isEnabledToSkip, value);
    }

    /// <summary>
    /// By default the page does not handle back navigation itself and returns false.
    /// </summary>
    public virtual async Task<bool> HandleNavigatonBackAsync() => false;

    /// <summary>
    /// Overrides call this first and then set up their own state.
    /// </summary>
    public virtual async Task DoStartActionAsync()
    {
        await Task.CompletedTask;
    }

    public virtual async Task DoEndActionAsync()
    {
        await Task.CompletedTask;
    }
}
