/*
 * Backs the home page. It mirrors the headset's connection state from the device's
 * OpenedStateChanged event. It fills two info carousels with banner content and preselects the
 * first item of each. It exposes whether the welcome page has been shown, and raises change
 * notification again when the welcome page service reports it. A command navigates to the wizard.
 */
using System;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.WpfApp.Providers;

namespace VR.Tool.WpfApp.ViewModels.Dorranix
{
    public class HomeDorranixViewModel : ViewModelBase
    {
        private readonly IDevice _device;
        private readonly IDorranixWelcomePageService _dorranixWelcomePageService;

        private InfoCarouselViewModel _homePageinfoCarouselViewModel;
        private InfoCarouselViewModel _dorranixWelcomePageInfoCarouselViewModel;
        private MyHeadsetViewModel _myHeadsetViewModel;
        private bool _isHeadsetConnected;

        public HomeDorranixViewModel()
        {
        }

        /// <summary>
        /// The navigation service is not stored in a field. It is captured by the ShowWizardCommand
        /// lambda.
        /// </summary>
        public HomeDorranixViewModel(INavigationService navigationService, IDevice device, IBannerContentProvider bannerContentProvider, IDorranixWelcomePageService welcomePageService, MyHeadsetViewModel myHeadsetViewModel, InfoCarouselViewModel homePageInfoCarouselViewModel, InfoCarouselViewModel dorranixWelcomePageInfoCarouselViewModel)
        {
            _device = device;
            _myHeadsetViewModel = myHeadsetViewModel;
            _homePageinfoCarouselViewModel = homePageInfoCarouselViewModel;
            _dorranixWelcomePageInfoCarouselViewModel = dorranixWelcomePageInfoCarouselViewModel;

            ShowWizardCommand = new RelayCommand(_ => OnShowWizard(navigationService), () => true);

            _device.OpenedStateChanged += DeviceService_OpenedStateChanged;
            // Read after subscribing, so the initial value is set even if no state-change event
            // ever fires.
            IsHeadsetConnected = _device.IsOpened;

            // GetContent is called once per carousel, so each carousel gets its own result.
            _homePageinfoCarouselViewModel.CarousalContent = bannerContentProvider.GetContent();
            // First() throws InvalidOperationException when the provider returns no content, so
            // the provider must supply at least one banner.
            _homePageinfoCarouselViewModel.SelectedCarousalContent = _homePageinfoCarouselViewModel.CarousalContent.First();

            _dorranixWelcomePageInfoCarouselViewModel.CarousalContent = bannerContentProvider.GetContent();
            _dorranixWelcomePageInfoCarouselViewModel.SelectedCarousalContent = _dorranixWelcomePageInfoCarouselViewModel.CarousalContent.First();

            _dorranixWelcomePageService = welcomePageService;
            // Subscribed last, after the service field is assigned, because the property the
            // handler notifies reads that field.
            _dorranixWelcomePageService.WelcomePageShown += DorranixWelcomePageService_WelcomePageShown;
        }

        public ICommand ShowWizardCommand { get; }

        public MyHeadsetViewModel MyHeadsetViewModel
        {
            get => _myHeadsetViewModel;
            set => SetProperty(ref _myHeadsetViewModel, value);
        }

        public InfoCarouselViewModel HomePageInfoCarouselViewModel
        {
            get => _homePageinfoCarouselViewModel;
            set => SetProperty(ref _homePageinfoCarouselViewModel, value);
        }

        public InfoCarouselViewModel DorranixWelcomePageInfoCarouselViewModel
        {
            get => _dorranixWelcomePageInfoCarouselViewModel;
            set => SetProperty(ref _dorranixWelcomePageInfoCarouselViewModel, value);
        }

        public bool IsHeadsetConnected
        {
            get => _isHeadsetConnected;
            set => SetProperty(ref _isHeadsetConnected, value);
        }

        /// <summary>
        /// Computed from the service with no backing field, so bindings learn of changes only
        /// through the WelcomePageShown handler below.
        /// </summary>
        public bool IsDorranixWelcomePageShown => _dorranixWelcomePageService.IsWelcomePageShown;

        private void DeviceService_OpenedStateChanged(object sender, EventArgs e)
        {
            // Reads IsOpened again, because the plain EventArgs carry no state.
            IsHeadsetConnected = _device.IsOpened;
        }

        private void OnShowWizard(INavigationService navigationService)
        {
            navigationService.Navigate(NavigationKeys.Wizard);
        }

        private void DorranixWelcomePageService_WelcomePageShown(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsDorranixWelcomePageShown));
        }
    }
}
