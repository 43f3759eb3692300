/*
 * Popup state for long text content, adding an optional caption to the shared text and commands.
 */
namespace VR.Tool.WpfApp.ViewModels.PopupWindow
{
    public class LargeTextPopupViewModel : InteractivePopupViewModelBase
    {
        private string? _caption;
        public LargeTextPopupViewModel()
        {
        }

        public string? Caption
        {
            get => _caption;
            set => SetProperty(ref _caption, value);
        }
    }
}
