/*
 * Backs the home page: it mirrors whether the headset device is open, exposes the headset and
 * carousel child view models, and offers a command that navigates to the wizard. The constructor
 * fills the home carousel from the banner provider and selects its first item. It then keeps
 * IsHeadsetConnected in step with the device through the device's opened-state event.
 */
namespace VR.Tool.WpfApp.ViewModels.Vrg
{
    using System.Linq;
    using System.Windows.Input;
    using Selvelix.WPF.Utils.Commands;
    using Selvelix.WPF.Utils.ViewModels;
    using VR.Tool.Core.Interfaces;
    using VR.Tool.Device.EventArguments;
    using VR.Tool.WpfApp.Models;
    using VR.Tool.WpfApp.Providers;

    public class HomeVrgViewModel : ViewModelBase
    {
        private readonly IDevice _device;
        private InfoCarouselViewModel _homePageinfoCarouselViewModel;
        private MyHeadsetViewModel _myHeadsetViewModel;
        private bool _isHeadsetConnected;

        public HomeVrgViewModel()
        {
        }

        public HomeVrgViewModel(
            INavigationService navigationService,
            IDevice device,
            IBannerContentProvider bannerContentProvider,
            IDorranixWelcomePageService welcomePageService,
            MyHeadsetViewModel myHeadsetViewModel,
            InfoCarouselViewModel homePageInfoCarouselViewModel,
            InfoCarouselViewModel dorranixWelcomePageInfoCarouselViewModel)
        {
            _device = device;
            _myHeadsetViewModel = myHeadsetViewModel;
            _homePageinfoCarouselViewModel = homePageInfoCarouselViewModel;
            // The can-execute delegate returns true, so the wizard command is always available.
            ShowWizardCommand = new RelayCommand(_ => this.OnShowWizard(navigationService), () => true);

            // Subscribing before reading IsOpened means a state change during construction still
            // reaches the flag.
            _device.OpenedStateChanged += this.DeviceService_OpenedStateChanged;
            this.IsHeadsetConnected = _device.IsOpened;

            _homePageinfoCarouselViewModel.CarousalContent = bannerContentProvider.GetContent();
            // First throws if the provider returns no content, so the banner provider must supply
            // at least one item.
            _homePageinfoCarouselViewModel.SelectedCarousalContent = _homePageinfoCarouselViewModel.CarousalContent.First();
        }

        public ICommand ShowWizardCommand { get; }

        public MyHeadsetViewModel MyHeadsetViewModel
        {
            get { return _myHeadsetViewModel; }
            set { this.SetProperty(ref _myHeadsetViewModel, value); }
        }

        public InfoCarouselViewModel HomePageInfoCarouselViewModel
        {
            get
            {
                return _homePageinfoCarouselViewModel;
            }

            set
            {
                this.SetProperty(ref _homePageinfoCarouselViewModel, value);
            }
        }

        public bool IsHeadsetConnected
        {
            get
            {
                return _isHeadsetConnected;
            }

            set
            {
                this.SetProperty(ref _isHeadsetConnected, value);
            }
        }

        private void DeviceService_OpenedStateChanged(object sender, DeviceStateEventArgs e)
        {
            // Reads IsOpened from the device rather than from the event arguments, so the flag
            // takes the device's state at the moment the handler runs.
            this.IsHeadsetConnected = _device.IsOpened;
        }

        private void OnShowWizard(INavigationService navigationService)
        {
#pragma warning disable ISB001 // Dispose of proxies
            navigationService.Navigate(NavigationKeys.Wizard);
#pragma warning restore ISB001 // Dispose of proxies
        }
    }
}
