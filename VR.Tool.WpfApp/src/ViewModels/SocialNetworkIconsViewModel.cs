/*
 * Backs a row of social and support links, where each of six commands opens one fixed link through
 * the shell. Every command calls its own handler, which passes its constant to OpenLink. OpenLink
 * starts a process with UseShellExecute set, so the operating system hands the link to its default
 * handler: a browser for web addresses, or the mail client for the mailto link. The commands are
 * created once in the constructor and can always execute. Their setters raise PropertyChanged, so
 * a replacement command reaches the bindings.
 */
using System.Diagnostics;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;

namespace VR.Tool.WpfApp.ViewModels
{
    public class SocialNetworkIconsViewModel: ViewModelBase
    {
        /// <summary>
        /// Fixed link targets; the last one uses the mailto scheme instead of a web address.
        /// </summary>
        const string _authencityUrl = "https://authencity.io/user/ExampleVendor";
        const string _discordUrl = "https://discord.com/invite/examplevendor";
        const string _twitterUrl = "https://twitter.com/ExampleVendor";
        const string _mediumUrl = "https://examplevendor.medium.com/";
        const string _youTubeUrl = "https://www.youtube.com/channel/YOUTUBE_CHANNEL_ID";
        const string _contactSupportUrl = "mailto:support@examplevendor.example";

        /// <summary>
        /// Backing fields for the command properties, filled in the constructor.
        /// </summary>
        private ICommand _openAuthencity;
        private ICommand _openDiscord;
        private ICommand _openTwitter;
        private ICommand _openMedium;
        private ICommand _openYouTube;
        private ICommand _contactSupport;

        public SocialNetworkIconsViewModel()
        {
            _openAuthencity = new RelayCommand(p => { OnOpenAuthenticity(); }, () => true);
            _openDiscord = new RelayCommand(p => { OnOpenDiscord(); }, () => true);
            _openTwitter = new RelayCommand(p => { OnOpenTwitter(); }, () => true);
            _openMedium = new RelayCommand(p => { OnOpenMedium(); }, () => true);
            _openYouTube = new RelayCommand(p => { OnOpenYouTube(); }, () => true);
            _contactSupport = new RelayCommand(p => { OnContactSupport(); }, () => true);
        }

        public ICommand OpenAuthencity { get => _openAuthencity; set => SetProperty(ref _openAuthencity, value, nameof(OpenAuthencity)); }

        public ICommand OpenDiscord { get => _openDiscord; set => SetProperty(ref _openDiscord, value, nameof(OpenDiscord)); }

        public ICommand OpenTwitter { get => _openTwitter; set => SetProperty(ref _openTwitter, value, nameof(OpenTwitter)); }

        public ICommand OpenMedium { get => _openMedium; set => SetProperty(ref _openMedium, value, nameof(OpenMedium)); }

        public ICommand OpenYouTube { get => _openYouTube; set => SetProperty(ref _openYouTube, value, nameof(OpenYouTube)); }

        public ICommand ContactSupport { get => _contactSupport; set => SetProperty(ref _contactSupport, value, nameof(ContactSupport)); }

        private void OnOpenAuthenticity()
        {
            OpenLink(_authencityUrl);
        }

        private void OnOpenDiscord()
        {
            OpenLink(_discordUrl);
        }

        private void OnOpenTwitter()
        {
            OpenLink(_twitterUrl);
        }

        private void OnOpenMedium()
        {
            OpenLink(_mediumUrl);
        }

        private void OnOpenYouTube()
        {
            OpenLink(_youTubeUrl);
        }

        private void OnContactSupport()
        {
            OpenLink(_contactSupportUrl);
        }

        private void OpenLink(string url)
        {
            // UseShellExecute must be true here. With it false, Process.Start treats FileName as a
            // program file to run, which a link is not.
            var psi = new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            };
            // Exceptions from Process.Start, such as when no handler is registered for the link,
            // propagate to whoever executed the command.
            Process.Start(psi);
        }
    }
}
