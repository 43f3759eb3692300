/*
 * Shows an update popup if a newer version exists; one overload can also confirm that the tool is
 * up to date.
 */
using System.Threading.Tasks;

namespace VR.Tool.WpfApp.ViewModels;

public interface IToolUpdatePopupProvider
{
	Task ShowUpdatePopupIfNewerVersionIsAvailableAsync();
	Task ShowUpdatePopupIfNewerVersionIsAvailableAsync(bool showUpToDateConfirmation);
}
