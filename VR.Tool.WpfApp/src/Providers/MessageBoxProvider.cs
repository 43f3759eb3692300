/*
 * Wraps the WPF MessageBox in calls that each show a fixed button set and icon and reduce the
 * user's choice to a bool, true only for OK or Yes.
 */
using System.Windows;

namespace VR.Tool.WpfApp.Providers;

public sealed class MessageBoxProvider
{
    public bool ShowConfirmation(string message, string caption)
    {
        // Shows OK and Cancel; Cancel or any result other than OK gives false.
        var result = MessageBox.Show(message, caption, MessageBoxButton.OKCancel, MessageBoxImage.Information);

        return result == MessageBoxResult.OK;
    }

    public bool ShowOkCancelConfirmation(string message, string caption)
    {
        var result = MessageBox.Show(message, caption, MessageBoxButton.OKCancel, MessageBoxImage.Information);

        return result == MessageBoxResult.OK;
    }

    public bool ShowYesNoConfirmation(string message, string caption)
    {
        var result = MessageBox.Show(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Information);

        return result == MessageBoxResult.Yes;
    }

    public bool ShowYesNoConfirmationWithWarning(string message, string caption)
    {
        // Passing MessageBoxResult.No makes No the default button, so pressing Enter declines the
        // warning instead of accepting it.
        var result = MessageBox.Show(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Warning,
            MessageBoxResult.No);

        return result == MessageBoxResult.Yes;
    }

    public bool ShowError(string message, string caption)
    {
        var result = MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Error);

        return result == MessageBoxResult.OK;
    }

    public bool ShowInformation(string message, string caption)
    {
        var result = MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Information);

        return result == MessageBoxResult.OK;
    }
}
