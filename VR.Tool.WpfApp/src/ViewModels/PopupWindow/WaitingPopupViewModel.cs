/*
 * Backs a waiting popup. Callers report integer progress through the exposed IProgress, which
 * updates ProgressBarValue; IsIndeterminate and an optional long maximum are set directly.
 */
using System;

namespace VR.Tool.WpfApp.ViewModels.PopupWindow
{
    public class WaitingPopupViewModel : InteractivePopupViewModelBase
    {
        private bool _isIndeterminate;
        public bool IsIndeterminate
        {
            get => _isIndeterminate;
            set => SetProperty(ref _isIndeterminate, value);
        }

        private readonly IProgress<int> _progress;
        public IProgress<int> Progress => _progress;

        private int _progressBarValue = 0;
        public int ProgressBarValue
        {
            get => _progressBarValue;
            // The setter is private, so only reports sent through Progress change this value.
            private set => SetProperty(ref _progressBarValue, value);
        }

        private long? _progressMaximum;
        public long? ProgressMaximum
        {
            get => _progressMaximum;
            set => SetProperty(ref _progressMaximum, value);
        }

        public WaitingPopupViewModel()
        {
            // Progress<int> captures the current synchronization context when it is constructed
            // and posts reports to it, so building this view model on the UI thread makes
            // background reports update the bound value there.
            _progress = new Progress<int>(value => ProgressBarValue = value);
        }
    }
}
