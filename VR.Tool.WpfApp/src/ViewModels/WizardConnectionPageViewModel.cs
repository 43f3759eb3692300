/*
 * Shows the hardware connection state on a wizard page and decides whether the user may continue.
 * DoStartActionAsync starts a background loop that, about once per second, derives the USB, DC and
 * DisplayPort states from the device and the display detector. From those states, and from the MR
 * module connection when the wizard context asks for that check, the loop sets IsEnabledToGoNext
 * and WizardPageResult. DoEndActionAsync cancels the loop and waits for it to finish. Only after
 * that does it dispose the token source, so the two must be called in that order.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Enums.Display;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.Contexts;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels;

public class WizardConnectionPageViewModel : WizardPageViewModelBase
{
	private readonly IDisplayDetector _displayDetector;

	private readonly ILogger<WizardConnectionPageViewModel> _logger;

	private readonly IPopupWindowProvider _popupWindowProvider;

	private readonly WizardContext _wizardContext;

	private readonly IDevice _device;

	private CancellationTokenSource? _cancellationTokenSource;

	private Task? _refreshTask;

	private DeviceType? _deviceType;

	private bool _isDisplayPortConnected;

	private bool _isUsbConnected;

	private bool _isDcConnected;

	private bool _isEnabledToGoNext;

	private bool _isMrCheckRequired;

	/// <summary>
	/// Parameterless constructor that leaves the detector, device, logger and MR values null, so
	/// the polling loop cannot run on an instance built this way.
	/// </summary>
	public WizardConnectionPageViewModel()
	{
		_wizardContext = null;
		_displayDetector = null;
		_isDisplayPortConnected = false;
		_logger = null;
		_popupWindowProvider = null;
		_device = null;
		MrMasterModuleInfo = null;
		MrSlaveModuleInfo = null;
		MrIsConnected = null;
	}

	public WizardConnectionPageViewModel(WizardContext wizardContext, IDevice device, IDisplayDetector displayDetector, IPopupWindowProvider popupWindowProvider, ILogger<WizardConnectionPageViewModel> logger)
	{
		_popupWindowProvider = popupWindowProvider;
		_displayDetector = displayDetector;
		_logger = logger;
		_wizardContext = wizardContext;
		// The page reports NotConnected until the polling loop sees every required connection.
		base.WizardPageResult = VR.Tool.WpfApp.Enums.WizardPageResult.NotConnected;
		_device = device;
		MrMasterModuleInfo = _device.MrMasterModuleInfo;
		MrSlaveModuleInfo = _device.MrSlaveModuleInfo;
		MrIsConnected = _device.MrIsConnected;
	}

	public DeviceType? DeviceType
	{
		get
		{
			return _deviceType;
		}
		set
		{
			SetProperty(ref _deviceType, value, "DeviceType");
		}
	}

	public bool IsDisplayPortConnected
	{
		get
		{
			return _isDisplayPortConnected;
		}
		set
		{
			SetProperty(ref _isDisplayPortConnected, value, "IsDisplayPortConnected");
		}
	}

	public bool IsUsbConnected
	{
		get
		{
			return _isUsbConnected;
		}
		set
		{
			SetProperty(ref _isUsbConnected, value, "IsUsbConnected");
		}
	}

	public bool IsDcConnected
	{
		get
		{
			return _isDcConnected;
		}
		set
		{
			SetProperty(ref _isDcConnected, value, "IsDcConnected");
		}
	}

	public bool IsMrCheckRequired
	{
		get
		{
			return _isMrCheckRequired;
		}
		set
		{
			SetProperty(ref _isMrCheckRequired, value, "IsMrCheckRequired");
		}
	}

	public IDeviceValue<MrModuleInfo> MrMasterModuleInfo { get; }

	public IDeviceValue<MrModuleInfo> MrSlaveModuleInfo { get; }

	public IDeviceValue<bool> MrIsConnected { get; }

	public bool IsEnabledToGoNext
	{
		get
		{
			return _isEnabledToGoNext;
		}
		set
		{
			SetProperty(ref _isEnabledToGoNext, value, "IsEnabledToGoNext");
		}
	}

	/// <summary>
	/// Only requests cancellation. Disposing the token source and clearing the task is left to
	/// DoEndActionAsync.
	/// </summary>
	public override void CancelOperations()
	{
		_cancellationTokenSource?.Cancel();
	}

	public override async Task DoStartActionAsync()
	{
		await base.DoStartActionAsync();
		_cancellationTokenSource = new CancellationTokenSource();
		// RefreshAsync runs on a thread pool thread, so the property setters inside it run off the
		// UI thread.
		_refreshTask = Task.Run(async () => await RefreshAsync(_cancellationTokenSource.Token), _cancellationTokenSource.Token);
	}

	public override async Task DoEndActionAsync()
	{
		if (_cancellationTokenSource != null)
		{
			_cancellationTokenSource.Cancel();
		}
		if (_refreshTask != null)
		{
			try
			{
				await _refreshTask;
			}
			catch (Exception ex)
			{
				// Cancellation and a disposed token source are the expected ways for the loop to
				// end, so only other exceptions are logged. No exception is rethrown from here.
				if (!(ex is ObjectDisposedException) && !(ex is OperationCanceledException))
				{
					_logger.LogWarning(ex, "Error while awaiting for check connection task to finish");
				}
			}
		}
		if (_cancellationTokenSource != null)
		{
			_cancellationTokenSource.Dispose();
		}
		_cancellationTokenSource = null;
		_refreshTask = null;
		await base.DoEndActionAsync();
	}

	private async Task RefreshAsync(CancellationToken cancellationToken)
	{
		// IsMrCheckRequired in the wizard context is nullable and must have been set by an earlier
		// step. The guard checks it before the loop starts reading it.
		Guard.IsNotNullInContext(_wizardContext.IsMrCheckRequired, "_wizardContext.IsMrCheckRequired");
		DeviceType = _wizardContext.DeviceType;
		IsDisplayPortConnected = false;
		IsUsbConnected = false;
		IsDcConnected = false;
		IsMrCheckRequired = _wizardContext.IsMrCheckRequired.Value;
		DisplaysStatus displaysStatus;
		try
		{
			while (true)
			{
				cancellationToken.ThrowIfCancellationRequested();
				// USB and DC are not measured separately. Both count as connected whenever the
				// device reports that it is open.
				if (_device.IsOpened)
				{
					IsUsbConnected = true;
					IsDcConnected = true;
					try
					{
						displaysStatus = _displayDetector.GetDisplaysStatus();
						// DisplayPort counts as connected whether the detector finds both panels as
						// separate displays or as one tiled display.
						IsDisplayPortConnected = (displaysStatus == DisplaysStatus.Detected || displaysStatus == DisplaysStatus.TiledMode);
					}
					catch (Exception exception)
					{
						// A failed display query is treated as a missing DisplayPort connection.
						// The loop carries on and tries again on the next pass.
						_logger.LogWarning(exception, "Error in checking display connection");
						IsDisplayPortConnected = false;
					}
				}
				else
				{
					IsUsbConnected = false;
					IsDcConnected = false;
					IsDisplayPortConnected = false;
				}
				// Example: with the MR check required and DisplayPort, USB and DC all connected,
				// the first branch is skipped. The second branch then depends on MrIsConnected,
				// and if that is false the page stays NotConnected.
				if (!IsMrCheckRequired && IsDisplayPortConnected && IsUsbConnected && IsDcConnected)
				{
					IsEnabledToGoNext = true;
					base.WizardPageResult = VR.Tool.WpfApp.Enums.WizardPageResult.Connected;
				}
				else if (IsDisplayPortConnected && IsUsbConnected && IsDcConnected && MrIsConnected.Value)
				{
					IsEnabledToGoNext = true;
					base.WizardPageResult = VR.Tool.WpfApp.Enums.WizardPageResult.Connected;
				}
				else
				{
					base.WizardPageResult = VR.Tool.WpfApp.Enums.WizardPageResult.NotConnected;
					IsEnabledToGoNext = false;
				}
				// The delay is not given the token, so a cancellation is noticed up to one second
				// later, at the check that follows.
				await Task.Delay(1000);
				cancellationToken.ThrowIfCancellationRequested();
			}
		}
		catch (Exception ex)
		{
			if (!(ex is OperationCanceledException))
			{
				_logger.LogError(ex, "Error in check driver task");
			}
			// Every exception is rethrown after logging, including cancellation, so the refresh
			// task ends faulted or cancelled. DoEndActionAsync filters those outcomes when it
			// awaits the task.
			throw;
		}
	}
}
