/*
 * Search over registered tab items; a search returns an array of SearchResult.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.Services;

public interface ISearchService
{
	void Register(TabItem tabItem);
	void Unregister(TabItem tabItem);

	SearchResult[] Search(string searchText);
}
