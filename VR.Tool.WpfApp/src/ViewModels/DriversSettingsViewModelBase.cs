/*
 * Backs a driver settings screen with bindable state and commands for a background service, a
 * SteamVR driver and an OpenXR driver, all read from and acted on through IInstallerService. The
 * constructor copies whatever the installer service already knows into status, enabled and version
 * properties, showing Checking for any answer that is still null. It then subscribes to the
 * service's three info-received events, so later results overwrite that state. Each install,
 * uninstall, repair and toggle handler clears the driver's IsEnabledToInstallOrUinstall flag,
 * calls the service, reports failures through the popup provider and the logger, and sets the flag
 * back to true at the end. A successful install or uninstall leaves the status at InProgress, and
 * the final value is set by the info-received handlers.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Installer.Enums;
using VR.Tool.Installer.Exceptions;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Views;

namespace VR.Tool.WpfApp.ViewModels;

/// <summary>
/// Derived view models reach the injected services through the protected properties. Every
/// observable property raises change notification by passing its own name to SetProperty from
/// ViewModelBase.
/// </summary>
public class DriversSettingsViewModelBase : ViewModelBase
{
	private readonly ILogger _logger;

	/// <summary>
	/// Both availability flags start false, so no driver action is offered until a known
	/// installation state has been read, either in the constructor or in an info-received handler.
	/// </summary>
	private bool _isEnabledToInstallOrUinstallOpenXrDriver = false;

	private bool _isEnabledToInstallOrUinstallSteamVrDriver = false;

	/// <summary>
	/// Status fields are set from the service's nullable answers: null maps to Checking, true to
	/// Installed and false to NotInstalled. Running actions set InProgress.
	/// </summary>
	private InstallationStatus _vrgServiceInstallationStatus;

	private InstallationStatus _openXrDriverInstallationStatus;

	private InstallationStatus _steamVrDriverInstallationStatus;

	/// <summary>
	/// Version strings are copied from the service and stay null until it reports them. Only the
	/// service version can be filled at construction.
	/// </summary>
	private string _vrgServiceVersion;

	private string _steamVrDriverVersion;

	private string _openXrRuntimeVersion;

	private bool _isSteamVrEnabled;

	private bool _isOpenXrEnabled;

	private ICommand _steamVrInstallOrUninstall;

	private ICommand _steamVrRepair;

	private ICommand _steamVrTest;

	private ICommand _steamVrSetPath;

	private ICommand _openXrInstallOrUninstall;

	private ICommand _openXrRepair;

	/// <summary>
	/// The parameterless constructor leaves the services and the logger null and creates no
	/// RelayCommand, so every command property stays null as well.
	/// </summary>
	public DriversSettingsViewModelBase()
	{
		ServiceProvider = null;
		InstallerService = null;
		PopupWindowProvider = null;
		_logger = null;
		ToggleOpenXrCommand = null;
		ToggleSteamVrCommand = null;
	}

	/// <summary>
	/// The installer service is read synchronously, so the initial screen reflects any checks
	/// finished before construction. Checks still running are shown as Checking and are filled in
	/// later by the event handlers.
	/// </summary>
	public DriversSettingsViewModelBase(IServiceProvider serviceProvider, IInstallerService installerService, IPopupWindowProvider popupWindowProvider, ILogger logger)
	{
		ServiceProvider = serviceProvider;
		InstallerService = installerService;
		PopupWindowProvider = popupWindowProvider;
		_logger = logger;

		// A null IsElletorOpenXrDriverInstalled means the check has not finished. The driver
		// actions stay locked and IsOpenXrEnabled keeps its default false.
		if (!InstallerService.IsElletorOpenXrDriverInstalled.HasValue)
		{
			IsEnabledToInstallOrUinstallOpenXrDriver = false;
			OpenXrDriverInstallationStatus = InstallationStatus.Checking;
		}
		else
		{
			IsEnabledToInstallOrUinstallOpenXrDriver = true;
			// This line is reached only with a value, so the two-arm switch over the nullable bool
			// is complete here; for example, true gives Installed.
			OpenXrDriverInstallationStatus = InstallerService.IsElletorOpenXrDriverInstalled switch
			{
				true => InstallationStatus.Installed,
				false => InstallationStatus.NotInstalled,
			};
			// Once installation is known, the enabled state is expected to be known too. The
			// .Value on the next line would throw InvalidOperationException if it were still null.
			Guard.IsNotNullInContext(InstallerService.IsElletorOpenXrDriverEnabled, "InstallerService.IsElletorOpenXrDriverEnabled");
			IsOpenXrEnabled = InstallerService.IsElletorOpenXrDriverEnabled.Value;
		}

		if (!InstallerService.IsSteamVrDriverInstalled.HasValue)
		{
			IsEnabledToInstallOrUinstallSteamVrDriver = false;
			SteamVrDriverInstallationStatus = InstallationStatus.Checking;
		}
		else
		{
			IsEnabledToInstallOrUinstallSteamVrDriver = true;
			SteamVrDriverInstallationStatus = InstallerService.IsSteamVrDriverInstalled switch
			{
				true => InstallationStatus.Installed,
				false => InstallationStatus.NotInstalled,
			};
			Guard.IsNotNullInContext(InstallerService.IsSteamVrDriverEnabled, "InstallerService.IsSteamVrDriverEnabled");
			IsSteamVrEnabled = InstallerService.IsSteamVrDriverEnabled.Value;
		}

		// The service has no availability flag. Its version is read only when it reports
		// Installed, so VrgServiceVersion stays null for Checking and NotInstalled.
		if (!InstallerService.IsElletorServiceInstalled.HasValue)
		{
			VrgServiceInstallationStatus = InstallationStatus.Checking;
		}
		else if (InstallerService.IsElletorServiceInstalled.Value)
		{
			VrgServiceInstallationStatus = InstallationStatus.Installed;
			VrgServiceVersion = InstallerService.ElletorServiceVersion;
		}
		else
		{
			VrgServiceInstallationStatus = InstallationStatus.NotInstalled;
		}

		// These CanExecute delegates always return true, so whether an action can start is carried
		// by the IsEnabledToInstallOrUinstall flags instead. The lambdas call async void handlers,
		// so Execute returns before the work finishes.
		SteamVrInstallOrUninstall = new RelayCommand(p => OnSteamVrInstallOrUninstallAsync(), () => true);
		SteamVrRepair = new RelayCommand(p => OnSteamVrRepairAsync(), () => true);
		SteamVrTest = new RelayCommand(p => OnSteamVrTest(), () => true);
		SteamVrSetPath = new RelayCommand(p => OnSteamVrSetPath(), () => true);
		OpenXrInstallOrUninstall = new RelayCommand(p => OnOpenXrInstallOrUninstallAsync(), () => true);
		OpenXrRepair = new RelayCommand(p => OnOpenXrRepairAsync(), () => true);
		// The toggle commands await their handlers inside an async lambda and pass null for the
		// CanExecute delegate.
		ToggleOpenXrCommand = new RelayCommand(async _ => await OnToggleOpenXrAsync(), null);
		ToggleSteamVrCommand = new RelayCommand(async _ => await OnToggleSteamVrAsync(), null);

		// WeakEventManager holds these handlers weakly, so the service's subscription does not by
		// itself keep this view model alive. The event names are looked up by string and must
		// match the event names on IInstallerService exactly.
		WeakEventManager<IInstallerService, EventArgs>.AddHandler(InstallerService, "ElletorServiceInfoRecieved", OnVrgServiceInfoRecieved);
		WeakEventManager<IInstallerService, EventArgs>.AddHandler(InstallerService, "OpenXrInfoRecieved", OnOpenXrInfoRecieved);
		WeakEventManager<IInstallerService, EventArgs>.AddHandler(InstallerService, "SteamVrInfoRecieved", OnSteamVrInfoRecieved);
	}

	public ICommand SteamVrInstallOrUninstall
	{
		get
		{
			return _steamVrInstallOrUninstall;
		}
		set
		{
			SetProperty(ref _steamVrInstallOrUninstall, value, "SteamVrInstallOrUninstall");
		}
	}

	/// <summary>
	/// This property is init-only, so it can be set only during construction or in an object
	/// initializer, unlike the other commands, which have public setters.
	/// </summary>
	public ICommand ToggleSteamVrCommand { get; init; }

	public ICommand SteamVrRepair
	{
		get
		{
			return _steamVrRepair;
		}
		set
		{
			SetProperty(ref _steamVrRepair, value, "SteamVrRepair");
		}
	}

	public ICommand SteamVrTest
	{
		get
		{
			return _steamVrTest;
		}
		set
		{
			SetProperty(ref _steamVrTest, value, "SteamVrTest");
		}
	}

	public ICommand SteamVrSetPath
	{
		get
		{
			return _steamVrSetPath;
		}
		set
		{
			SetProperty(ref _steamVrSetPath, value, "SteamVrSetPath");
		}
	}

	public ICommand OpenXrInstallOrUninstall
	{
		get
		{
			return _openXrInstallOrUninstall;
		}
		set
		{
			SetProperty(ref _openXrInstallOrUninstall, value, "OpenXrInstallOrUninstall");
		}
	}

	public ICommand OpenXrRepair
	{
		get
		{
			return _openXrRepair;
		}
		set
		{
			SetProperty(ref _openXrRepair, value, "OpenXrRepair");
		}
	}

	public ICommand ToggleOpenXrCommand { get; init; }

	public InstallationStatus VrgServiceInstallationStatus
	{
		get
		{
			return _vrgServiceInstallationStatus;
		}
		set
		{
			SetProperty(ref _vrgServiceInstallationStatus, value, "VrgServiceInstallationStatus");
		}
	}

	public InstallationStatus OpenXrDriverInstallationStatus
	{
		get
		{
			return _openXrDriverInstallationStatus;
		}
		set
		{
			SetProperty(ref _openXrDriverInstallationStatus, value, "OpenXrDriverInstallationStatus");
		}
	}

	public InstallationStatus SteamVrDriverInstallationStatus
	{
		get
		{
			return _steamVrDriverInstallationStatus;
		}
		set
		{
			SetProperty(ref _steamVrDriverInstallationStatus, value, "SteamVrDriverInstallationStatus");
		}
	}

	/// <summary>
	/// The setter is private, so versions change only from the constructor and the info-received
	/// handlers.
	/// </summary>
	public string VrgServiceVersion
	{
		get
		{
			return _vrgServiceVersion;
		}
		private set
		{
			SetProperty(ref _vrgServiceVersion, value, "VrgServiceVersion");
		}
	}

	public string SteamVrDriverVersion
	{
		get
		{
			return _steamVrDriverVersion;
		}
		private set
		{
			SetProperty(ref _steamVrDriverVersion, value, "SteamVrDriverVersion");
		}
	}

	public string OpenXrRuntimeVersion
	{
		get
		{
			return _openXrRuntimeVersion;
		}
		private set
		{
			SetProperty(ref _openXrRuntimeVersion, value, "OpenXrRuntimeVersion");
		}
	}

	public bool IsSteamVrEnabled
	{
		get
		{
			return _isSteamVrEnabled;
		}
		set
		{
			SetProperty(ref _isSteamVrEnabled, value, "IsSteamVrEnabled");
		}
	}

	public bool IsOpenXrEnabled
	{
		get
		{
			return _isOpenXrEnabled;
		}
		set
		{
			SetProperty(ref _isOpenXrEnabled, value, "IsOpenXrEnabled");
		}
	}

	/// <summary>
	/// This flag is cleared at the start of every OpenXR install, uninstall, repair or toggle and
	/// is set back to true when the action ends, whether it succeeded or failed.
	/// </summary>
	public bool IsEnabledToInstallOrUinstallOpenXrDriver
	{
		get
		{
			return _isEnabledToInstallOrUinstallOpenXrDriver;
		}
		set
		{
			SetProperty(ref _isEnabledToInstallOrUinstallOpenXrDriver, value, "IsEnabledToInstallOrUinstallOpenXrDriver");
		}
	}

	public bool IsEnabledToInstallOrUinstallSteamVrDriver
	{
		get
		{
			return _isEnabledToInstallOrUinstallSteamVrDriver;
		}
		set
		{
			SetProperty(ref _isEnabledToInstallOrUinstallSteamVrDriver, value, "IsEnabledToInstallOrUinstallSteamVrDriver");
		}
	}

	/// <summary>
	/// These properties are exposed to derived classes. All three are null when the parameterless
	/// constructor was used.
	/// </summary>
	protected IServiceProvider ServiceProvider { get; }

	protected IInstallerService InstallerService { get; }

	protected IPopupWindowProvider PopupWindowProvider { get; }

	/// <summary>
	/// Chooses uninstall or install from the service's current answer, not from the displayed
	/// status. A null answer, meaning the check is still running, takes the install branch.
	/// </summary>
	private async void OnSteamVrInstallOrUninstallAsync()
	{
		IsEnabledToInstallOrUinstallSteamVrDriver = false;
		if (InstallerService.IsSteamVrDriverInstalled.HasValue && InstallerService.IsSteamVrDriverInstalled.Value)
		{
			string driverName = TranslationManager.Instance.Translate("WizardSteamVrPage_Caption");
			string message = TranslationManager.Instance.Translate("Installer_DoYouReallyWantToUninstall", driverName);
			// Answering No skips the whole uninstall, and the method then only restores the
			// availability flag.
			if (PopupWindowProvider.ShowDecisionAndGetResult(message, PopupButtonType.Yes, PopupButtonType.No))
			{
				try
				{
					PopupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("SteamVrInstaller_Uninstall"));
					// The status is set after the waiting popup opens. On success nothing here
					// resets it, so it stays InProgress until OnSteamVrInfoRecieved maps the
					// service's new answer.
					SteamVrDriverInstallationStatus = InstallationStatus.InProgress;
					await InstallerService.UninstallSteamVrDriverAsync();
					await PopupWindowProvider.CloseWaitingAsync();
				}
				catch (SteamVrPathNotFoundException ex)
				{
					// Each uninstall failure first closes the waiting popup, then restores
					// Installed, logs the error and shows a modal message. The two path exceptions
					// get messages pointing the user to the path setting.
					await PopupWindowProvider.CloseWaitingAsync();
					SteamVrDriverInstallationStatus = InstallationStatus.Installed;
					_logger.LogError(ex, "Path to SteamVR driver not found");
					PopupWindowProvider.ShowErrorAndWaitForClose("Path to SteamVR driver not found. Please set this path in settings.");
				}
				catch (SteamVrPathNotExistException ex)
				{
					await PopupWindowProvider.CloseWaitingAsync();
					SteamVrDriverInstallationStatus = InstallationStatus.Installed;
					_logger.LogError(ex, "Both path in steam directory and path set in settings do not exist");
					PopupWindowProvider.ShowErrorAndWaitForClose("Path to SteamVR driver is set but does not exist. Please set new path in settings.");
				}
				catch (Exception ex)
				{
					await PopupWindowProvider.CloseWaitingAsync();
					SteamVrDriverInstallationStatus = InstallationStatus.Installed;
					_logger.LogError(ex, "Unexpected error in uninstalling SteamVR driver.");
					PopupWindowProvider.ShowErrorAndWaitForClose("Unexpected error in uninstalling SteamVR driver - " + ex.Message);
				}
			}
		}
		else
		{
			try
			{
				// Install follows the same steps as uninstall but asks for no confirmation.
				PopupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("SteamVrInstaller_Install"));
				SteamVrDriverInstallationStatus = InstallationStatus.InProgress;
				await InstallerService.InstallSteamVrDriverAsync();
				await PopupWindowProvider.CloseWaitingAsync();
			}
			catch (SteamVRInstallationException ex)
			{
				// SteamVRInstallationException carries an ElletorInstallationStatus.
				// SteamVrNotPresent and SteamNotPresent get short install hints, and any other
				// value is shown by name.
				await PopupWindowProvider.CloseWaitingAsync();
				SteamVrDriverInstallationStatus = InstallationStatus.NotInstalled;
				_logger.LogError(ex, $"Error in installing SteamVR driver - Installation status: {ex.InstallationStatus}.");
				if (ex.InstallationStatus == ElletorInstallationStatus.SteamVrNotPresent)
				{
					PopupWindowProvider.ShowErrorAndWaitForClose("Please install SteamVR driver.");
				}
				else if (ex.InstallationStatus == ElletorInstallationStatus.SteamNotPresent)
				{
					PopupWindowProvider.ShowErrorAndWaitForClose("Please install Steam.");
				}
				else
				{
					PopupWindowProvider.ShowErrorAndWaitForClose($"Error in installing SteamVR driver - Installation status: {ex.InstallationStatus}.");
				}
			}
			catch (SteamVrPathNotExistException ex)
			{
				// This case and the SteamNotFound case are shown as warnings, and the status is
				// not reset. It keeps InProgress until something else sets it, and the message
				// asks for the driver path.
				await PopupWindowProvider.CloseWaitingAsync();
				// The warning is logged with an empty message, so the detail comes only from the
				// exception.
				_logger.LogWarning(ex, string.Empty);
				PopupWindowProvider.ShowWarningAndWaitForClose("SteamVR driver folder in Steam directory not found, driver was probably installed in a different location. Please set path to driver in Driver settings.");
			}
			catch (SteamNotFoundException ex)
			{
				await PopupWindowProvider.CloseWaitingAsync();
				_logger.LogWarning(ex, string.Empty);
				PopupWindowProvider.ShowWarningAndWaitForClose("Driver was successfully installed, but Steam is probably not installed. Please set path to driver in Driver settings.");
			}
			catch (Exception ex)
			{
				await PopupWindowProvider.CloseWaitingAsync();
				SteamVrDriverInstallationStatus = InstallationStatus.NotInstalled;
				_logger.LogError(ex, "Unexpected error in installing SteamVR driver.");
				PopupWindowProvider.ShowErrorAndWaitForClose("Unexpected error in installing SteamVR driver - " + ex.Message);
			}
		}
		// Reached after either branch, after a declined uninstall, and after any caught exception.
		IsEnabledToInstallOrUinstallSteamVrDriver = true;
	}

	/// <summary>
	/// Repair only re-runs the status check; a failure closes the waiting popup and is shown.
	/// </summary>
	private async void OnSteamVrRepairAsync()
	{
		IsEnabledToInstallOrUinstallSteamVrDriver = false;
		PopupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("SteamVrInstaller_Repare"));
		try
		{
			// Unlike install and uninstall, repair never sets the status to InProgress.
			await InstallerService.CheckSteamVrStatusAsync();
			await PopupWindowProvider.CloseWaitingAsync();
		}
		catch (Exception ex)
		{
			await PopupWindowProvider.CloseWaitingAsync();
			_logger.LogError(ex, "Error in repairing SteamVR driver.");
			PopupWindowProvider.ShowErrorAndWaitForClose("Error in repairing SteamVR driver - " + ex.Message);
		}
		IsEnabledToInstallOrUinstallSteamVrDriver = true;
	}

	private void OnSteamVrTest()
	{
		// Opens the sensor test modally, with its view model and owner window resolved from the
		// container. GetRequiredService throws if either type is not registered, and ShowDialog
		// blocks until the window closes.
		LighthouseSensorTestView lighthouseSensorTestView = new LighthouseSensorTestView();
		lighthouseSensorTestView.DataContext = ServiceProvider.GetRequiredService<LighthouseSensorTestViewModel>();
		lighthouseSensorTestView.Owner = ServiceProvider.GetRequiredService<MainWindow>();
		lighthouseSensorTestView.ShowDialog();
	}

	private void OnSteamVrSetPath()
	{
		// Opens a WinForms folder picker. The saved path is used as the start folder only when it
		// is non-empty and still exists; for example, a saved folder that was deleted opens the
		// dialog at its default location instead.
		FolderBrowserDialog dialog = new FolderBrowserDialog();
		string steamVrInstallationPath = global::VR.Tool.Installer.Properties.Settings.Default.SteamVrInstallationPath;
		if (!string.IsNullOrEmpty(steamVrInstallationPath) && Directory.Exists(steamVrInstallationPath))
		{
			dialog.InitialDirectory = steamVrInstallationPath;
		}
		DialogResult result = dialog.ShowDialog();
		// Cancelling or closing the dialog leaves the stored path unchanged. OK overwrites the
		// path, Save persists the settings, and the change is then logged with the old and new
		// values.
		if (result == DialogResult.OK)
		{
			global::VR.Tool.Installer.Properties.Settings.Default.SteamVrInstallationPath = dialog.SelectedPath;
			global::VR.Tool.Installer.Properties.Settings.Default.Save();
			_logger.LogInformation($"Changed SteamVR driver path in properties from '{steamVrInstallationPath}' to '{dialog.SelectedPath}'");
		}
	}

	private async void OnOpenXrInstallOrUninstallAsync()
	{
		// Unlike the SteamVR handler, this one does not treat a still-null install state as not
		// installed. The Guard call comes before the flag is cleared, so if it throws, the flag
		// keeps its previous value.
		Guard.IsNotNullInContext(InstallerService.IsElletorOpenXrDriverInstalled, "InstallerService.IsElletorOpenXrDriverInstalled");
		IsEnabledToInstallOrUinstallOpenXrDriver = false;
		if (InstallerService.IsElletorOpenXrDriverInstalled.Value)
		{
			string driverName = TranslationManager.Instance.Translate("WizardOpenXrPage_Caption");
			string message = TranslationManager.Instance.Translate("Installer_DoYouReallyWantToUninstall", driverName);
			if (PopupWindowProvider.ShowDecisionAndGetResult(message, PopupButtonType.Yes, PopupButtonType.No))
			{
				// A failure restores Installed, while success leaves InProgress for
				// OnOpenXrInfoRecieved to replace.
				PopupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("OpenXrInstaller_Uninstall"));
				try
				{
					OpenXrDriverInstallationStatus = InstallationStatus.InProgress;
					await InstallerService.UninstallOpenXrDriverAsync();
					await PopupWindowProvider.CloseWaitingAsync();
				}
				catch (Exception ex)
				{
					await PopupWindowProvider.CloseWaitingAsync();
					OpenXrDriverInstallationStatus = InstallationStatus.Installed;
					_logger.LogError(ex, "Error in uninstalling OpenXR driver.");
					PopupWindowProvider.ShowErrorAndWaitForClose("Error in uninstalling OpenXR driver - " + ex.Message);
				}
			}
		}
		else
		{
			// An install failure restores NotInstalled. There are no OpenXR-specific exception
			// cases, so every error shows the exception message.
			PopupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("OpenXrInstaller_Install"));
			try
			{
				OpenXrDriverInstallationStatus = InstallationStatus.InProgress;
				await InstallerService.InstallOpenXrDriverAsync();
				await PopupWindowProvider.CloseWaitingAsync();
			}
			catch (Exception ex2)
			{
				await PopupWindowProvider.CloseWaitingAsync();
				OpenXrDriverInstallationStatus = InstallationStatus.NotInstalled;
				_logger.LogError(ex2, "Error in installing OpenXR driver.");
				PopupWindowProvider.ShowErrorAndWaitForClose("Error in installing OpenXR driver - " + ex2.Message);
			}
		}
		IsEnabledToInstallOrUinstallOpenXrDriver = true;
	}

	private async void OnOpenXrRepairAsync()
	{
		IsEnabledToInstallOrUinstallOpenXrDriver = false;
		PopupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("OpenXrInstaller_Repare"));
		try
		{
			// Like the SteamVR repair, this awaits a status check behind a waiting popup, leaves
			// the installation status untouched and restores the flag on both outcomes.
			await InstallerService.CheckOpenXrStatusAsync();
			await PopupWindowProvider.CloseWaitingAsync();
		}
		catch (Exception ex)
		{
			await PopupWindowProvider.CloseWaitingAsync();
			_logger.LogError(ex, "Error in repairing OpenXR driver.");
			PopupWindowProvider.ShowErrorAndWaitForClose("Error in repairing OpenXR driver - " + ex.Message);
		}
		IsEnabledToInstallOrUinstallOpenXrDriver = true;
	}

	/// <summary>
	/// Runs on the ElletorServiceInfoRecieved event and refreshes both the status and the version.
	/// The two-arm switch relies on the installed value being non-null, which the Guard call checks
	/// first.
	/// </summary>
	private void OnVrgServiceInfoRecieved(object sender, EventArgs eventArgs)
	{
		Guard.IsNotNullInContext(InstallerService.IsElletorServiceInstalled, "InstallerService.IsElletorServiceInstalled");
		VrgServiceInstallationStatus = InstallerService.IsElletorServiceInstalled switch
		{
			true => InstallationStatus.Installed,
			false => InstallationStatus.NotInstalled,
		};
		VrgServiceVersion = InstallerService.ElletorServiceVersion;
	}

	private void OnOpenXrInfoRecieved(object sender, EventArgs eventArgs)
	{
		// Unlocks the OpenXR actions before its Guard calls run, whereas the SteamVR handler
		// unlocks only after its Guard calls.
		IsEnabledToInstallOrUinstallOpenXrDriver = true;
		Guard.IsNotNullInContext(InstallerService.IsElletorOpenXrDriverInstalled, "InstallerService.IsElletorOpenXrDriverInstalled");
		Guard.IsNotNullInContext(InstallerService.IsElletorOpenXrDriverEnabled, "InstallerService.IsElletorOpenXrDriverEnabled");
		OpenXrDriverInstallationStatus = InstallerService.IsElletorOpenXrDriverInstalled switch
		{
			true => InstallationStatus.Installed,
			false => InstallationStatus.NotInstalled,
		};
		// This handler also overwrites the toggle state and sets OpenXrRuntimeVersion, which is
		// set nowhere else.
		IsOpenXrEnabled = InstallerService.IsElletorOpenXrDriverEnabled.Value;
		OpenXrRuntimeVersion = InstallerService.OpenXrDriverVersion;
	}

	private void OnSteamVrInfoRecieved(object sender, EventArgs eventArgs)
	{
		Guard.IsNotNullInContext(InstallerService.IsSteamVrDriverInstalled, "InstallerService.IsSteamVrDriverInstalled");
		Guard.IsNotNullInContext(InstallerService.IsSteamVrDriverEnabled, "InstallerService.IsSteamVrDriverEnabled");
		IsEnabledToInstallOrUinstallSteamVrDriver = true;
		SteamVrDriverInstallationStatus = InstallerService.IsSteamVrDriverInstalled switch
		{
			true => InstallationStatus.Installed,
			false => InstallationStatus.NotInstalled,
		};
		IsSteamVrEnabled = InstallerService.IsSteamVrDriverEnabled.Value;
		// SteamDriverVersion is the only source of SteamVrDriverVersion.
		SteamVrDriverVersion = InstallerService.SteamDriverVersion;
	}

	/// <summary>
	/// The binding has already written the new checkbox value into IsOpenXrEnabled, so the action
	/// follows that value. Exceptions are logged and shown; the button is re-enabled, and the
	/// checkbox may no longer match the driver.
	/// </summary>
	private async Task OnToggleOpenXrAsync()
	{
		IsEnabledToInstallOrUinstallOpenXrDriver = false;
		try
		{
			if (IsOpenXrEnabled)
			{
				await InstallerService.EnableOpenXrDriverAsync();
			}
			else
			{
				await InstallerService.DisableOpenXrDriverAsync();
			}
		}
		catch (Exception ex)
		{
			_logger.LogError(ex, "Error in toggling OpenXR driver");
			PopupWindowProvider.ShowErrorAndWaitForClose("Error in toggling OpenXR driver - " + ex.Message);
		}
		IsEnabledToInstallOrUinstallOpenXrDriver = true;
	}

	/// <summary>
	/// Like the OpenXR toggle, this acts on the value already in IsSteamVrEnabled.
	/// SteamVRInstallationException is caught separately so that its status can be shown. After a
	/// failure, the checkbox keeps the new value even if the driver state did not change.
	/// </summary>
	private async Task OnToggleSteamVrAsync()
	{
		IsEnabledToInstallOrUinstallSteamVrDriver = false;
		if (IsSteamVrEnabled)
		{
			try
			{
				await InstallerService.EnableSteamVrDriverAsync();
			}
			catch (SteamVRInstallationException ex)
			{
				// This specific catch has to come before the general Exception catch, because C#
				// rejects a catch clause that an earlier one already covers.
				_logger.LogError(ex, $"Error in enabling SteamVR driver - Status: {ex.InstallationStatus}.");
				PopupWindowProvider.ShowErrorAndWaitForClose($"Error in enabling SteamVR driver - Status: {ex.InstallationStatus}.");
			}
			catch (Exception ex2)
			{
				_logger.LogError(ex2, "Error in enabling SteamVR driver");
				PopupWindowProvider.ShowErrorAndWaitForClose("Error in enabling SteamVR driver - " + ex2.Message);
			}
		}
		else
		{
			try
			{
				await InstallerService.DisableSteamVrDriverAsync();
			}
			catch (SteamVRInstallationException ex)
			{
				_logger.LogError(ex, $"Error in disabling SteamVR driver - Status: {ex.InstallationStatus}.");
				PopupWindowProvider.ShowErrorAndWaitForClose($"Error in disabling SteamVR driver - Status: {ex.InstallationStatus}.");
			}
			catch (Exception ex2)
			{
				_logger.LogError(ex2, "Error in disabling SteamVR driver");
				PopupWindowProvider.ShowErrorAndWaitForClose("Error in disabling SteamVR driver - " + ex2.Message);
			}
		}
		// The flag is restored after both branches. Toggling shows no waiting popup, only an error
		// on failure.
		IsEnabledToInstallOrUinstallSteamVrDriver = true;
	}
}
