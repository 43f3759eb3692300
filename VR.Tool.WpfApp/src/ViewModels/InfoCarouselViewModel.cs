/*
 * Backs an info carousel by holding the slides and the selected one, and sends a banner's
 * destination either to the shell as a web address or to in-app navigation.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.ViewModels
{
    public class InfoCarouselViewModel : ViewModelBase
    {
        private readonly INavigationService _navigationService;
        private ObservableCollection<InfoCarouselContent> _carousalContent = new ObservableCollection<InfoCarouselContent>();
        private InfoCarouselContent? _selectedCarousalContent;
        public InfoCarouselViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            NavigateToBannerDestination = new RelayCommand(parameter => OnNavigateToBannerDestination(parameter), () => true);
        }

        public InfoCarouselContent? SelectedCarousalContent
        {
            get => _selectedCarousalContent;
            set => SetProperty(ref _selectedCarousalContent, value);
        }

        public ObservableCollection<InfoCarouselContent> CarousalContent
        {
            get => _carousalContent;
            // Passing HideControls as an extra name raises its change notice together with
            // CarousalContent; adding or removing items in the existing collection does not.
            set => SetProperty(ref _carousalContent, value, nameof(CarousalContent), [nameof(HideControls)]);
        }
        public bool HideControls => this.CarousalContent.Count == 1;

        public ICommand NavigateToBannerDestination { get; }

        private void OnNavigateToBannerDestination(object parameter)
        {
            // A null or non-string parameter does nothing.
            string? bannerDestination = parameter as string;
            if (bannerDestination is null)
            {
                return;
            }

            if (bannerDestination.StartsWith("http://") || bannerDestination.StartsWith("https://"))
            {
                Process.Start(new ProcessStartInfo { FileName = bannerDestination, UseShellExecute = true });
                return;
            }

            _navigationService.Navigate(bannerDestination);
        }
    }
}
