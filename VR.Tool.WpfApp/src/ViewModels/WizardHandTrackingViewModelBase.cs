/*
 * Serves as a base for hand-tracking installation wizard pages. It keeps one
 * HandTrackingInstallationStatus and converts it, through WizardPageStatusHelper and
 * InstallationStatusTextHelper, into the generic page status, installation status and status text
 * of the installation page base.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Contexts;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Helpers;

namespace VR.Tool.WpfApp.ViewModels;

public class WizardHandTrackingViewModelBase : WizardInstallationPageViewModelBase
{
	private readonly ISystemRegistryService _systemRegistryService;

	private readonly IDevice _device;

	private readonly ILogger<WizardHandTrackingViewModelBase> _logger;

	private HandTrackingInstallationStatus _handTrackingInstallationStatus;

	private WizardContext _wizardContext;

	protected bool WasAlreadyInstalled { get; set; }

	/// <summary>
	/// Parameterless constructor that leaves the device, the registry service, the logger and the
	/// wizard context null.
	/// </summary>
	public WizardHandTrackingViewModelBase()
	{
		_device = null;
		_systemRegistryService = null;
		_logger = null;
		_wizardContext = null;
	}

	public WizardHandTrackingViewModelBase(IDevice device, IPopupWindowProvider popupWindowProvider, ISystemRegistryService systemRegistryService, ILogger<WizardHandTrackingViewModelBase> logger, WizardContext wizardContext)
	{
		_device = device;
		_systemRegistryService = systemRegistryService;
		_logger = logger;
		_wizardContext = wizardContext;
		PopupWindowProvider = popupWindowProvider;
	}

	public HandTrackingInstallationStatus HandTrackingInstallationStatus
	{
		get
		{
			return _handTrackingInstallationStatus;
		}
		set
		{
			// The base statuses are updated before the new value is stored. SetProperty then also
			// raises change notifications for InstallationStatusText and InstallationPageStatus,
			// because the text is computed from this property.
			base.InstallationPageStatus = WizardPageStatusHelper.GetDriverPageStatus(value);
			base.InstallationStatus = WizardPageStatusHelper.GetInstallationStatus(value);
			SetProperty(ref _handTrackingInstallationStatus, value, "HandTrackingInstallationStatus", new string[] { "InstallationStatusText", "InstallationPageStatus" });
		}
	}

	public override string InstallationStatusText
	{
		get
		{
			return InstallationStatusTextHelper.GetHandTrackingInstallationStatusTextStatus(HandTrackingInstallationStatus);
		}
	}

	protected Task? CheckInstallationTask { get; set; }

	/// <summary>
	/// Requests cancellation on the base class's token source, if one exists, without disposing it.
	/// </summary>
	public override void CancelOperations()
	{
		base.CancellationTokenSource?.Cancel();
	}
}
