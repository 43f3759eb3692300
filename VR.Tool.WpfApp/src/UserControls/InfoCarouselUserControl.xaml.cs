/*
 * Carousel view: the arrow buttons move SlidingBarControl one step, and the list box writes a lost
 * selection back to the InfoCarouselViewModel.
 */
using System.Windows.Controls;
using System.Windows;
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.UserControls;

public partial class InfoCarouselUserControl : UserControl
{
    public InfoCarouselUserControl()
    {
        InitializeComponent();
    }

    private void BtnRight_Click(object sender, RoutedEventArgs e)
    {
        // An empty list has nothing to slide to, so the click is ignored.
        if (_carouselListBox.Items.Count == 0)
            return;
        SlidingBarControl.QueueTransitionOffset(1);
    }

    private void BtnLeft_Click(object sender, RoutedEventArgs e)
    {
        if (_carouselListBox.Items.Count == 0)
            return;
        SlidingBarControl.QueueTransitionOffset(-1);
    }

    /// <summary>
    /// Does nothing until a DataContext is set, because the cast below needs one.
    /// </summary>
    private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (DataContext is null)
            return;

        // This catches a selection that is only cleared, with one item removed and none added. The
        // removed item is then written back as the view model's selected content instead of
        // leaving it empty.
        if (e.RemovedItems.Count > 0 && e.AddedItems.Count == 0)
        {
            ((InfoCarouselViewModel)DataContext).SelectedCarousalContent = e.RemovedItems[0] as InfoCarouselContent;
        }
    }
}
