/*
 * Binds the VR view settings panel to the device's registers and to the system service that runs
 * the VR view. The constructor takes the registers from the supplied IVrView and hands them to the
 * UI as they are, so edits go straight to those register objects. It also subscribes to two events
 * that keep IsVrViewEnabled matching the real state of the view. IsVrViewEnabled is the one value
 * the commands share: its setter re-evaluates the snapshot command, and the toggle command reads
 * it to choose between starting and stopping the view.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Helpers;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services;
using VR.Tool.Device.EventArguments;
using VR.Tool.WpfApp.Factories;

namespace VR.Tool.WpfApp.ViewModels;

public class VrViewSettingsViewModel : ViewModelBase
{
	private readonly ILogger<VrViewSettingsViewModel> _logger;

	private readonly ISystemService _systemService;

	private bool _isVrViewEnabled;

	private bool _isCapturingVideo;

	/// <summary>
	/// Parameterless constructor for design-time use. It calls DesignerHelper.ThrowIfNotInDesigner
	/// and then leaves every dependency, command and register null, so nothing on an instance built
	/// this way can be executed.
	/// </summary>
	public VrViewSettingsViewModel()
	{
		DesignerHelper.ThrowIfNotInDesigner();
		_logger = null;
		_systemService = null;
		ToggleVrViewCommand = null;
		SnapshotCapture = null;
		SnapshotSetPath = null;
		VideoCapture = null;
		VideoSetPath = null;
		IsWarpingEnabled = null;
		AlwaysOnTop = null;
		OpenOnStart = null;
		Eyes = null;
		Resolutions = null;
		Overlays = null;
		OverlayIpd = null;
		OverlayHeatmap = null;
		OverlayEyeTracking = null;
		OverlayMixedReality = null;
		OverlayHmdPose = null;
		OverlaySettings = null;
		OverlayHandTracking = null;
		OverlayMessages = null;
		CapturePath = null;
		CapturePathVideo = null;
	}

	/// <summary>
	/// Both event subscriptions are made in the constructor and never removed here, so the device
	/// and the system service keep references to this view model for as long as they exist.
	/// </summary>
	public VrViewSettingsViewModel(IDevice device, ISystemService systemService, IVrView virtualRealityView, ILocalizedEnumViewModelFactory localizedEnumViewModelFactory, ILogger<VrViewSettingsViewModel> logger, ICommandFactory commandFactory)
	{
		_systemService = systemService;
		_logger = logger;
		device.OpenedStateChanged += Device_OpenedStateChangedAsync;
		// Snapshot capture can run only while the VR view is enabled, because its can-execute
		// predicate reads IsVrViewEnabled. The other three capture commands always report that
		// they can execute.
		SnapshotCapture = commandFactory.CreateRuntimeRunningCommand(delegate
		{
			OnSnapshotCapture();
		}, () => IsVrViewEnabled);
		SnapshotSetPath = new RelayCommand(delegate
		{
			OnCaptureSetPath();
		}, () => true);
		VideoCapture = commandFactory.CreateRuntimeRunningCommand(delegate
		{
			OnVideoCapture();
		}, () => true);
		VideoSetPath = new RelayCommand(delegate
		{
			OnCaptureVideoSetPath();
		}, () => true);
		systemService.VrViewRunningStatusChanged += SystemService_VrViewRunningStatusChanged;
		ToggleVrViewCommand = commandFactory.CreateRuntimeRunningCommand(delegate
		{
			OnToggleVrViewAsync();
		}, () => true);
		// Eyes and Resolutions wrap the view's enum registers in localized view models for
		// display. The remaining register properties are assigned directly from the view rather
		// than copied.
		Eyes = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(virtualRealityView.Eyes);
		Resolutions = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(virtualRealityView.Resolution);
		IsWarpingEnabled = virtualRealityView.Wrapping;
		AlwaysOnTop = virtualRealityView.AlwaysOnTop;
		OpenOnStart = virtualRealityView.OpenOnStart;
		CapturePath = virtualRealityView.CapturePath;
		CapturePathVideo = virtualRealityView.CapturePathVideo;
		Overlays = virtualRealityView.Overlays;
		// Each Flag is taken from the same Overlays register through GetFlag, one per overlay bit,
		// so a checkbox bound to one of them acts on that single bit of Overlays.
		OverlayIpd = Overlays.GetFlag(OverlayFlags.Ipd);
		OverlayHeatmap = Overlays.GetFlag(OverlayFlags.Heatmap);
		OverlayEyeTracking = Overlays.GetFlag(OverlayFlags.EyeTracking);
		OverlayMixedReality = Overlays.GetFlag(OverlayFlags.MixedReality);
		OverlayHmdPose = Overlays.GetFlag(OverlayFlags.HmdPose);
		OverlaySettings = Overlays.GetFlag(OverlayFlags.Settings);
		OverlayHandTracking = Overlays.GetFlag(OverlayFlags.HandTracking);
		OverlayMessages = Overlays.GetFlag(OverlayFlags.Messages);
	}

	public bool IsVrViewEnabled
	{
		get
		{
			return _isVrViewEnabled;
		}
		set
		{
			// The snapshot command's can-execute result depends on this value, so the UI must be
			// told to query it again. The notification is raised even when SetProperty finds the
			// value unchanged.
			SetProperty(ref _isVrViewEnabled, value, "IsVrViewEnabled");
			SnapshotCapture.RaiseCanExecuteChanged();
		}
	}

	public BoolRegister IsWarpingEnabled { get; }

	public BoolRegister AlwaysOnTop { get; }

	public BoolRegister OpenOnStart { get; }

	public StringRegister CapturePath { get; }

	public StringRegister CapturePathVideo { get; }

	public FlagsRegister<OverlayFlags> Overlays { get; }

	public Flag<OverlayFlags> OverlayIpd { get; }

	public Flag<OverlayFlags> OverlayHeatmap { get; }

	public Flag<OverlayFlags> OverlayEyeTracking { get; }

	public Flag<OverlayFlags> OverlayMixedReality { get; }

	public Flag<OverlayFlags> OverlayHmdPose { get; }

	public Flag<OverlayFlags> OverlaySettings { get; }

	public Flag<OverlayFlags> OverlayHandTracking { get; }

	public Flag<OverlayFlags> OverlayMessages { get; }

	public LocalizedEnumViewModel<VrViewEyeTypes> Eyes { get; }

	public LocalizedEnumViewModel<VrViewResolutionTypes> Resolutions { get; }

	public bool IsCapturingVideo
	{
		get
		{
			return _isCapturingVideo;
		}
		set
		{
			SetProperty(ref _isCapturingVideo, value, "IsCapturingVideo");
		}
	}

	public IRelayCommand SnapshotCapture { get; }

	public ICommand SnapshotSetPath { get; }

	public ICommand VideoCapture { get; }

	public ICommand VideoSetPath { get; }

	public ICommand ToggleVrViewCommand { get; }

	private void OnSnapshotCapture()
	{
		_systemService.GraphicsVrViewCaptureScreenshot();
	}

	/// <summary>
	/// IsCapturingVideo is tracked only in this view model and is never read back from the service.
	/// If the record call throws, the assignment after it is skipped and the flag keeps its old
	/// value.
	/// </summary>
	private void OnVideoCapture()
	{
		if (IsCapturingVideo)
		{
			_systemService.GraphicsVrViewRecordVideo(record: false);
			IsCapturingVideo = false;
		}
		else
		{
			_systemService.GraphicsVrViewRecordVideo(record: true);
			IsCapturingVideo = true;
		}
	}

	/// <summary>
	/// Opens a folder picker that starts in the current capture folder when that folder exists. A
	/// chosen folder is written to the CapturePath register. If the dialog is cancelled, nothing
	/// changes.
	/// </summary>
	private void OnCaptureSetPath()
	{
		System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
		string value = CapturePath.Value;
		if (!string.IsNullOrEmpty(value) && System.IO.Directory.Exists(value))
		{
			folderBrowserDialog.InitialDirectory = value;
		}
		if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			string selectedPath = folderBrowserDialog.SelectedPath;
			CapturePath.Value = selectedPath;
			// The log entry uses the folder stored before the change, so it records both the old
			// and the new path.
			_logger.LogInformation($"Changed CapturePath from '{value}' to '{folderBrowserDialog.SelectedPath}'");
		}
	}

	private void OnCaptureVideoSetPath()
	{
		System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
		string value = CapturePathVideo.Value;
		// Directory.Exists returns false for null or empty input, so this check has the same
		// effect as the IsNullOrEmpty and Exists test in OnCaptureSetPath.
		if (System.IO.Directory.Exists(value))
		{
			folderBrowserDialog.InitialDirectory = value;
		}
		if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			CapturePathVideo.Value = folderBrowserDialog.SelectedPath;
			_logger.LogInformation($"Changed {nameof(CapturePathVideo)} from '{value}' to '{folderBrowserDialog.SelectedPath}'");
		}
	}

	/// <summary>
	/// The choice to start or stop depends on IsVrViewEnabled at the moment the command runs, not
	/// on a value passed to the command.
	/// </summary>
	private async void OnToggleVrViewAsync()
	{
		if (IsVrViewEnabled)
		{
			await _systemService.StartVrViewAsync();
		}
		else
		{
			await _systemService.StopVrViewAsync();
		}
	}

	private void SystemService_VrViewRunningStatusChanged(object? sender, RunningStatusEventArgs e)
	{
		// Runs on each running-status change reported by the service, so IsVrViewEnabled follows
		// the real state of the view whoever started or stopped it.
		IsVrViewEnabled = e.IsRunning;
	}

	private async void Device_OpenedStateChangedAsync(object? sender, EventArgs e)
	{
		// When the device is opened or closed, the current VR view status is queried from the
		// service, and the result updates IsVrViewEnabled and the snapshot command's availability.
		IsVrViewEnabled = await _systemService.GetVrViewStatusAsync();
	}
}
