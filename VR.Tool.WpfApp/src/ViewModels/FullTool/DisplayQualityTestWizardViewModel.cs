/*
 * Drives a headset display test wizard over a list of LCD resolutions. InitializeResolutionsToTest
 * fills Resolutions first. InitializeForFirstResolutionAsync then builds the full step list (FOV,
 * solid colours, grayscale, image, noise, final) and applies resolution 0. Each
 * InitializeForOtherResolutionsAsync call moves to the next resolution with only the image, noise
 * and final steps. Both methods write the resolution to the device, look up the headset display's
 * screen position and raise ChangeTestWindowLocation with it. MoveForward and MoveBack change
 * CurrentTestStepIndex, which together with CurrentResolutionIndex drives the brush, the current
 * test and the next-test text.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Helpers;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.EventArguments;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class DisplayQualityTestWizardViewModel : ViewModelBase
{
    private readonly ILogger<DisplayQualityTestWizardViewModel>? _logger;
    private readonly IDevice? _device;
    private readonly ITranslationProvider? _translationProvider;
    private readonly IDisplayDetector? _displayDetector;
    /// <summary>
    /// Wraps the device's LcdResolution parameter through the factory; SetValueAsync on this
    /// wrapper is how each tested resolution reaches the device.
    /// </summary>
    private readonly IResettingDeviceParameterWithSupportedValueViewModel<string>? _lcdResolution;
    /// <summary>
    /// Image backgrounds for the FOV, grayscale, image and noise steps, loaded once in the
    /// constructor from assembly resources; the solid colour steps use stock Brushes instead.
    /// </summary>
    private readonly ImageBrush? _fovBrush;
    private readonly ImageBrush? _grayscaleBrush;
    private readonly ImageBrush? _imageBrush;
    private readonly ImageBrush? _noiseBrush;
    private int _currentTestStepIndex;
    private int _currentResolutionIndex;
    private DisplayQualityTestStepType _nextTestStep;

    /// <summary>
    /// Leaves every dependency and brush null, yet the Initialize methods and the last branch of
    /// NextTestText dereference them, so an instance built this way supports only the collections
    /// and index properties.
    /// </summary>
    public DisplayQualityTestWizardViewModel()
    {
    }

    public DisplayQualityTestWizardViewModel(
        ILogger<DisplayQualityTestWizardViewModel> logger,
        IDevice device,
        ITranslationProvider translationProvider,
        IDisplayDetector displayDetector,
        IResettingDeviceParameterFactory resettingDeviceParameterFactory)
    {
        _logger = logger;
        _device = device;
        _translationProvider = translationProvider;
        _displayDetector = displayDetector;
        _lcdResolution = resettingDeviceParameterFactory.Create(_device.LcdResolution, false);
        _fovBrush = new ImageBrush(new BitmapImage(UriHelper.CreateLocalAssemblyResourceFileUri("/Images/FullTool/Testing/fov_test_background.png")));
        _grayscaleBrush = new ImageBrush(new BitmapImage(UriHelper.CreateLocalAssemblyResourceFileUri("/Images/FullTool/Testing/grayscale_test_background.png")));
        _imageBrush = new ImageBrush(new BitmapImage(UriHelper.CreateLocalAssemblyResourceFileUri("/Images/FullTool/Testing/4k_test_background.png")));
        _noiseBrush = new ImageBrush(new BitmapImage(UriHelper.CreateLocalAssemblyResourceFileUri("/Images/FullTool/Testing/noise_test_background.png")));
    }

    /// <summary>
    /// Starts with an empty handler so raising it with no subscribers does not throw; it carries
    /// the screen position found for the headset display.
    /// </summary>
    public event EventHandler<LocationChangedEventArgs> ChangeTestWindowLocation = (s, e) => { };

    public ObservableCollection<DisplayQualityTestStepViewModel> TestSteps { get; } = [];
    public ObservableCollection<string> Resolutions { get; } = [];

    public int CurrentTestStepIndex
    {
        get => _currentTestStepIndex;
        // Also announces CurrentTestStepBrush, CurrentTest and NextTestText, because all three are
        // computed from this index.
        set => SetProperty(ref _currentTestStepIndex, value, nameof(CurrentTestStepIndex), [nameof(CurrentTestStepBrush), nameof(CurrentTest), nameof(NextTestText)]);
    }

    public DisplayQualityTestStepViewModel CurrentTest => TestSteps[CurrentTestStepIndex];

    public Brush CurrentTestStepBrush => TestSteps[CurrentTestStepIndex].Brush;

    /// <summary>
    /// Has three cases: the next step's name while a non-final step follows; empty text on the last
    /// step of the last resolution; otherwise a translated label for the next resolution. Example:
    /// with resolutions A and B, at index 0 on the Noise step the next entry is FinalStep, so the
    /// text names B.
    /// </summary>
    public string NextTestText
    {
        get
        {
            if (CanMoveForward)
            {
                return TestSteps[CurrentTestStepIndex + 1].StepName;
            }
            else if (CurrentResolutionIndex == Resolutions.Count - 1)
            {
                return string.Empty;
            }
            else
            {
                return _translationProvider!.GetTranslation("DisplayQualityTestWizard_ImageWithResolutionFormat", Resolutions[CurrentResolutionIndex + 1]);
            }
        }
    }

    public int CurrentResolutionIndex
    {
        get => _currentResolutionIndex;
        // Also refreshes CanMoveToNextResolution, NextTestText and CurrentResolution, which all
        // read this index.
        set => SetProperty(ref _currentResolutionIndex, value, nameof(CurrentResolutionIndex), [nameof(CanMoveToNextResolution), nameof(NextTestText), nameof(CurrentResolution)]);
    }

    public string CurrentResolution => Resolutions[CurrentResolutionIndex];

    public bool CanMoveToNextResolution => CurrentResolutionIndex < (Resolutions.Count - 1);

    /// <summary>
    /// Reads the entry after the current one, so the current step must not be the last one in
    /// TestSteps; the result is false once the next entry is FinalStep.
    /// </summary>
    public bool CanMoveForward => TestSteps[CurrentTestStepIndex + 1].Step != DisplayQualityTestStepType.FinalStep;

    public bool CanMoveBack => CurrentTestStepIndex > 0;

    public void MoveForward()
    {
        CurrentTestStepIndex++;
    }

    public void MoveBack()
    {
        CurrentTestStepIndex--;
    }

    /// <summary>
    /// Refills the existing collection so bindings to it stay attached; it must run before either
    /// Initialize method, because both read Resolutions[CurrentResolutionIndex].
    /// </summary>
    public void InitializeResolutionsToTest(IEnumerable<string> resolutions)
    {
        Resolutions.Clear();
        foreach (var res in resolutions)
        {
            Resolutions.Add(res);
        }
    }

    public async Task InitializeForFirstResolutionAsync()
    {
        TestSteps.Clear();
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.Fov, _translationProvider!.GetTranslation("DisplayQualityTestWizard_FovTest"), _fovBrush!));
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.Red, _translationProvider!.GetTranslation("DisplayQualityTestWizard_Red"), Brushes.Red));
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.Green, _translationProvider!.GetTranslation("DisplayQualityTestWizard_Green"), Brushes.Green));
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.Blue, _translationProvider!.GetTranslation("DisplayQualityTestWizard_Blue"), Brushes.Blue));
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.White, _translationProvider!.GetTranslation("DisplayQualityTestWizard_White"), Brushes.White));
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.Black, _translationProvider!.GetTranslation("DisplayQualityTestWizard_Black"), Brushes.Black));
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.Grayscale, _translationProvider!.GetTranslation("DisplayQualityTestWizard_Grayscale"), _grayscaleBrush!));
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.Image, _translationProvider!.GetTranslation("DisplayQualityTestWizard_Image"), _imageBrush!));
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.Noise, _translationProvider!.GetTranslation("DisplayQualityTestWizard_Noise"), _noiseBrush!));
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.FinalStep, _translationProvider!.GetTranslation("DisplayQualityTestWizard_ResolutionChange")));
        // Set only after the list is complete, because the properties this setter notifies index
        // into TestSteps.
        CurrentTestStepIndex = 0;

        CurrentResolutionIndex = 0;
        // The resolution is written to the device first, and only then is the headset display
        // located.
        await _lcdResolution!.SetValueAsync(CurrentResolution);
        await InitializeHeadsetDisplayAsync();
    }

    public async Task InitializeForOtherResolutionsAsync()
    {
        TestSteps.Clear();
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.Image, _translationProvider!.GetTranslation("DisplayQualityTestWizard_Image"), _imageBrush!));
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.Noise, _translationProvider!.GetTranslation("DisplayQualityTestWizard_Noise"), _noiseBrush!));
        CurrentTestStepIndex = 0;
        // Advanced before the final step is built, so that CanMoveToNextResolution reflects the
        // resolution now under test. Example with three resolutions: the first call moves to index
        // 1 (1 < 2, so the final step announces a resolution change); the second call moves to
        // index 2 (the final step says all done).
        CurrentResolutionIndex++;
        var finalStepText = CanMoveToNextResolution ? "DisplayQualityTestWizard_ResolutionChange" : "DisplayQualityTestWizard_AllDone";
        TestSteps.Add(new DisplayQualityTestStepViewModel(DisplayQualityTestStepType.FinalStep, _translationProvider!.GetTranslation(finalStepText!)));

        await _lcdResolution!.SetValueAsync(CurrentResolution);
        await InitializeHeadsetDisplayAsync();
    }

    /// <summary>
    /// Reads the device identity and asks the display detector for the screen position that matches
    /// the left panel's serial number. It then logs that serial and raises ChangeTestWindowLocation
    /// with the x and y it found.
    /// </summary>
    private async Task InitializeHeadsetDisplayAsync()
    {
        var ident = await _device!.GetIdentResponseAsync();
        _displayDetector!.GetVRGDisplayLocation(ident!.LeftPanel!.Sn!, out double x, out double y);
        _logger!.LogDebug($"{nameof(InitializeHeadsetDisplayAsync)}: sn = {ident!.LeftPanel!.Sn!}");
        Guard.IsNotNullInContext(x);
        Guard.IsNotNullInContext(y);
        ChangeTestWindowLocation(this, new LocationChangedEventArgs(x, y));
    }
}
