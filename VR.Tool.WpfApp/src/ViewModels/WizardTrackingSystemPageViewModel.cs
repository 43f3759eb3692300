/*
 * Wizard page for choosing a tracking system. It lists every TrackingSystemType with a translated
 * description, sets the selection when an image is clicked, and opens the matching setup guide in
 * the shell. On leaving, it asks the installer service whether any tracking system is installed
 * and stores AlreadyInstalled or Skipped in WizardContext.
 */
using System.Diagnostics;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Providers;
using VR.Tool.Installer.Enums;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Contexts;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.ViewModels;

public class WizardTrackingSystemPageViewModel : WizardPageViewModelBase
{
    /// <summary>
    /// Initialized to null so the parameterless constructor compiles; that constructor leaves these
    /// fields null.
    /// </summary>
    private readonly IInstallerService _installerService = null!;
    private readonly WizardContext _wizardContext = null!;
    private readonly IPopupWindowProvider _popupWindowProvider = null!;

    private TrackingSystemType _selectedTrackingSystemType;
    private ICommand _redirectToSetupGuide;
    private ICommand _imageClickCommand;

    public WizardTrackingSystemPageViewModel()
    {
    }

    public WizardTrackingSystemPageViewModel(IPopupWindowProvider popupWindowProvider,
                                             IInstallerService installerService,
                                             WizardContext wizardContext)
    {
        _popupWindowProvider = popupWindowProvider;
        _installerService = installerService;
        _wizardContext = wizardContext;

        // One pair for each enum value. The translation key is the enum type name, an underscore,
        // and the value, for example "TrackingSystemType_Vicon".
        TrackingSystemTypeDescriptionPairs = Enum
            .GetValues<TrackingSystemType>()
            .Select(type => new TrackingSystemTypeDescriptionPair(type, TranslationManager.Instance.TranslationProvider.GetTranslation($"{type.GetType().Name}_{type}")))
            .ToArray();

        _redirectToSetupGuide = new RelayCommand((p) => { OnOpenSetupGuide(); });
        _imageClickCommand = new RelayCommand((p) => { OnImageClick(p); });
        // The parameter must be a TrackingSystemTypeDescriptionPair. Any other type fails at the
        // cast.
        ShowDescriptionPopupCommand = new RelayCommand(p => OnShowDescriptionPopup((TrackingSystemTypeDescriptionPair)p!));
    }

    public TrackingSystemTypeDescriptionPair[] TrackingSystemTypeDescriptionPairs { get; init; }

    public TrackingSystemType SelectedTrackingSystemType
    {
        get => _selectedTrackingSystemType;
        set => SetProperty(ref _selectedTrackingSystemType, value);
    }

    public ICommand RedirectToSetupGuide
    {
        get => _redirectToSetupGuide;
        set => SetProperty(ref _redirectToSetupGuide, value);
    }

    public ICommand ImageClickCommand
    {
        get => _imageClickCommand;
        set => SetProperty(ref _imageClickCommand, value);
    }

    public ICommand ShowDescriptionPopupCommand { get; init; }

    public override void CancelOperations()
    {
    }

    public override async Task DoEndActionAsync()
    {
        await base.DoEndActionAsync();
        // The check runs at leave time, not when the page starts.
        WizardPageResult = _installerService.IsAnyTrackingSystemInstalled() ? Enums.WizardPageResult.AlreadyInstalled : Enums.WizardPageResult.NotInstalled;
        // NotInstalled is turned into Skipped, so the stored result is always AlreadyInstalled or
        // Skipped.
        if (WizardPageResult == Enums.WizardPageResult.NotInstalled)
        {
            WizardPageResult = Enums.WizardPageResult.Skipped;
        }
        _wizardContext.TrackingSystemStatus = WizardPageResult;
    }

    private void OnOpenSetupGuide()
    {
        // Maps each known system to its guide. A value with no arm throws NotImplementedException
        // before anything is opened.
        var url = SelectedTrackingSystemType switch
        {
            TrackingSystemType.Vicon => "https://portal.headsetvendor.example/tracking/vicon/",
            TrackingSystemType.Art => "https://portal.headsetvendor.example/tracking/art/",
            TrackingSystemType.Optitrack => "https://portal.headsetvendor.example/tracking/optitrack/",
            TrackingSystemType.Polhemus => "https://portal.headsetvendor.example/tracking/polhemus/",
            TrackingSystemType.SteamVR => "https://portal.headsetvendor.example/tracking/lighthouse/",
            _ => throw new NotImplementedException($"TrackingSystem {SelectedTrackingSystemType} is invalid"),
        };
        OpenSetupGuide(url);
    }

    private void OnImageClick(object parameter)
    {
        // Expects a boxed TrackingSystemType. Any other value, including null, throws and leaves
        // the selection unchanged.
        if (parameter is not TrackingSystemType trackingSystemType)
        {
            throw new InvalidOperationException($"{nameof(parameter)} must be of type {typeof(TrackingSystemType)}");
        }
        SelectedTrackingSystemType = trackingSystemType;
    }

    private void OpenSetupGuide(string url)
    {
        // UseShellExecute lets the shell open the URL with the default handler instead of starting
        // it as an executable.
        Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
    }

    /// <summary>
    /// The pair's translated description is the popup body, and the system's translated name is the
    /// title.
    /// </summary>
    private void OnShowDescriptionPopup(TrackingSystemTypeDescriptionPair pair)
        => _popupWindowProvider.ShowInformationAndWaitForClose(pair.Description, TrackingSystemTypeToStringHelper.GetTranslation(pair.TrackingSystemType));
}
