/*
 * Update, refresh and change event shared by both power settings models.
 */
namespace VR.Tool.Core.Interfaces;

public interface IPowerSettingsModelBase
{
    Task UpdateAsync();
    Task RefreshAsync();
    event EventHandler<EventArgs> PowerSettingsChanged;
}
