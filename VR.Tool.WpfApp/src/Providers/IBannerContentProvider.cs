/*
 * Supplies the items shown in the info carousel banner as an observable collection.
 */
using System.Collections.ObjectModel;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.Providers;

public interface IBannerContentProvider
{
	ObservableCollection<InfoCarouselContent> GetContent();
}
