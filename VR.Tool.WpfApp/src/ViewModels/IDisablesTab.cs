/*
 * Lets a view model enable or disable its tab through IsTabEnabled.
 */
namespace VR.Tool.WpfApp.ViewModels;

public interface IDisablesTab
{
    bool IsTabEnabled { get; set; }
}
