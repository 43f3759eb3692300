/*
 * Hosts the driver-installation step of the wizard as four child pages in a fixed order, with
 * SelectedDriverPage and SelectedDriverPageIndex moving through them together. Next and Skip both
 * end the current child and then either start the following one or, at the last child, finish this
 * step and invoke NavigateToNext. Back ends the current child and starts the previous one. This
 * step's own start and end actions are passed on to whichever child is selected.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;

namespace VR.Tool.WpfApp.ViewModels.Vrg
{
    public class VrgWizardDriversPageViewModel : WizardPageViewModelBase
    {
        private ICommand _installCommand;
        private ICommand _nextDriverCommand;
        private ICommand _skipCommand;
        private CancellationTokenSource _cancellationTokenSource;
        private ObservableCollection<WizardInstallationPageViewModelBase> _driverPages;
        private WizardInstallationPageViewModelBase _selectedDriverPage;

        public VrgWizardDriversPageViewModel()
        {
        }

        public VrgWizardDriversPageViewModel(
            WizardElletorRuntimeViewModel vrgRuntimeViewModel,
            WizardOpenXrDriverPageViewModel openXrDriverPageViewModel,
            WizardHandTrackingVrgViewModel trackingSystemPageViewModel,
            WizardSteamVrDriverPageViewModel steamVrDriverPageViewModel)
        {
            _driverPages = new ObservableCollection<WizardInstallationPageViewModelBase>()
            {
                vrgRuntimeViewModel,
                openXrDriverPageViewModel,
                trackingSystemPageViewModel,
                steamVrDriverPageViewModel,
            };

            // The index defaults to 0, matching this first page. The two must stay in step,
            // because navigation indexes DriverPages by SelectedDriverPageIndex.
            _selectedDriverPage = _driverPages.First();

            _installCommand = new RelayCommand(p => OnInstallDriver());
            _nextDriverCommand = new RelayCommand(p => OnNextDriverAsync());
            _skipCommand = new RelayCommand(p => OnSkipDriverAsync());
        }

        /// <summary>
        /// Changed only by the back and forward helpers here. Setting it or SelectedDriverPage on
        /// its own would put the pair out of step.
        /// </summary>
        public int SelectedDriverPageIndex { get; set; }

        public ICommand InstallCommand
        {
            get => _installCommand;
            set => this.SetProperty(ref _installCommand, value);
        }

        public ICommand NextDriverCommand
        {
            get => _nextDriverCommand;
            set => this.SetProperty(ref _nextDriverCommand, value);
        }

        public ICommand SkipCommand
        {
            get => _skipCommand;
            set => this.SetProperty(ref _skipCommand, value);
        }

        public ObservableCollection<WizardInstallationPageViewModelBase> DriverPages
        {
            get => _driverPages;
            set => this.SetProperty(ref _driverPages, value);
        }

        public WizardInstallationPageViewModelBase SelectedDriverPage
        {
            get => _selectedDriverPage;
            set => this.SetProperty(ref _selectedDriverPage, value);
        }

        public override async Task<bool> HandleNavigatonBackAsync()
        {
            // Returning false at the first child tells the caller that this step did not handle
            // Back itself.
            if (SelectedDriverPageIndex == 0)
            {
                return false;
            }

            SelectedDriverPage.CancelOperations();
            await SelectedDriverPage.DoEndActionAsync();
            // Pre-decrement: from index 2 the index becomes 1, and DriverPages[1] is selected
            // before its start action runs.
            SelectedDriverPage = DriverPages[--SelectedDriverPageIndex];
            await SelectedDriverPage.DoStartActionAsync();
            return true;
        }

        public override void CancelOperations()
        {
            _cancellationTokenSource?.Cancel();
        }

        public override async Task DoStartActionAsync()
        {
            await _selectedDriverPage.DoStartActionAsync();
        }

        public override async Task DoEndActionAsync()
        {
            await _selectedDriverPage.DoEndActionAsync();
        }

        private void OnInstallDriver()
        {
            SelectedDriverPage.OnInstallAsync();
            SelectedDriverPage.OnInstall();
        }

        private async void OnNextDriverAsync()
        {
            await ProceedToNextAsync();
        }

        private async void OnSkipDriverAsync()
        {
            // Skip performs exactly the same advance as Next; nothing is installed.
            await ProceedToNextAsync();
        }

        private async Task ProceedToNextAsync()
        {
            await SelectedDriverPage.DoEndActionAsync();

            // With four pages the last index is 3, and only there does the step end instead of
            // advancing.
            if (SelectedDriverPageIndex == DriverPages.Count - 1)
            {
                await DoEndActionAsync();
                NavigateToNext?.Execute(null);
            }
            else
            {
                // Pre-increment: from index 0 this selects DriverPages[1] before starting it.
                SelectedDriverPage = DriverPages[++SelectedDriverPageIndex];
                await SelectedDriverPage.DoStartActionAsync();
            }
        }
    }
}
