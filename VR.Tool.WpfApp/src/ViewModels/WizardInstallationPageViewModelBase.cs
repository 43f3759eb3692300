/*
 * Base view model for wizard pages that each install one component, holding the page's name and
 * description, the flags for starting installation and moving on, and the current
 * InstallationStatus. Setting InstallationStatus derives the page status through
 * WizardPageStatusHelper, notifies the dependent text and page-status properties, and raises
 * InstallationStateChanged. Derived pages supply the Install command and override OnInstallAsync
 * or OnInstall, whose base versions do nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.Common.Providers;
using VR.Tool.WpfApp.EventArguments;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Helpers;

namespace VR.Tool.WpfApp.ViewModels
{
    public abstract class WizardInstallationPageViewModelBase : WizardPageViewModelBase
    {
        private ICommand _install;
        private InstallationStatus _installationStatus;
        private WizardInstallationPageStatus _installationPageStatus;
        /// <summary>
        /// Both start false, so neither action is offered until a derived page sets them.
        /// </summary>
        private bool _isEnabledToGoNext = false;
        private bool _isEnabledToStartInstallation = false;
        protected bool IsCurrentlyInstalling { get; set; } = false;

        public WizardInstallationPageViewModelBase(string displayName, string description,
            IPopupWindowProvider popupWindowProvider)
        {
            DisplayName = displayName;
            Description = description;
            PopupWindowProvider = popupWindowProvider;

            ShowDescriptionPopupCommand =
                new RelayCommand(_ => OnShowDescriptionPopup());
        }

        /// <summary>
        /// Leaves PopupWindowProvider and ShowDescriptionPopupCommand null.
        /// </summary>
        internal WizardInstallationPageViewModelBase()
        {
        }

        public event EventHandler<InstallationStateChangedEventArgs> InstallationStateChanged;

        public string DisplayName { get; init; }

        public string Description { get; init; }

        public ICommand ShowDescriptionPopupCommand { get; init; }

        public ICommand Install
        {
            get => _install;
            set => SetProperty(ref _install, value);
        }

        public bool IsEnabledToGoNext
        {
            get => _isEnabledToGoNext;
            set => SetProperty(ref _isEnabledToGoNext, value);
        }

        public bool IsEnabledToStartInstallation
        {
            get => _isEnabledToStartInstallation;
            set => SetProperty(ref _isEnabledToStartInstallation, value);
        }

        public InstallationStatus InstallationStatus
        {
            get => _installationStatus;
            set
            {
                // The page status is updated before the status itself. SetProperty also raises
                // notifications for InstallationStatusText and InstallationPageStatus, whose
                // values follow from the new status.
                InstallationPageStatus = WizardPageStatusHelper.GetDriverPageStatus(value);
                SetProperty(ref _installationStatus, value, nameof(InstallationStatus), [nameof(InstallationStatusText), nameof(InstallationPageStatus)]);
                // Raised on every assignment, whether or not the value changed.
                OnInstallationStateChanged(_installationStatus);
            }
        }

        public WizardInstallationPageStatus InstallationPageStatus
        {
            get => _installationPageStatus;
            set => SetProperty(ref _installationPageStatus, value);
        }

        public virtual string InstallationStatusText
        {
            // Computed from the field on each read; having no setter, it depends on the
            // notification raised by the InstallationStatus setter.
            get { return InstallationStatusTextHelper.GetInstallationStatusTextStatus(_installationStatus); }
        }

        /// <summary>
        /// The base never creates a source, so it stays null until a derived page assigns one.
        /// </summary>
        public CancellationTokenSource CancellationTokenSource { get; protected set; }

        protected IPopupWindowProvider PopupWindowProvider { get; init; }

        /// <summary>
        /// Declared async void, so callers cannot await it; the base version completes immediately.
        /// </summary>
        public virtual async void OnInstallAsync()
        {
            await Task.CompletedTask;
        }

        public virtual void OnInstall()
        {
        }

        protected void OnInstallationStateChanged(InstallationStatus installationStatus)
        {
            InstallationStateChanged?.Invoke(this, new InstallationStateChangedEventArgs(installationStatus));
        }

        private void OnShowDescriptionPopup()
        {
            PopupWindowProvider.ShowInformationAndWaitForClose(Description, DisplayName);
        }
    }
}
