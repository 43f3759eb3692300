/*
 * Popup state for choosing one item from a list of reference-type items.
 */
namespace VR.Tool.WpfApp.ViewModels.PopupWindow
{
    public class SelectionPopupViewModel<T> : SelectionPopupViewModelBase where T: class
    {
        /// <summary>
        /// Starts as an empty array, not null, so an unset list shows no items. SelectedItem stays
        /// null until something is chosen.
        /// </summary>
        private T[] _itemsSource = Array.Empty<T>();
        private T? _selectedItem;

        public T[] ItemsSource
        {
            get => _itemsSource;

            set => SetProperty(ref _itemsSource, value);
        }

        public T? SelectedItem
        {
            get => _selectedItem;

            set => SetProperty(ref _selectedItem, value);
        }
    }
}
