/*
 * Wraps VRGMessageBoxWindow. Without an icon the call blocks and returns the clicked result; with
 * an icon the box is non-modal, and closing it retries App shutdown.
 */
using System.Windows;

namespace RenbeDex.Graphics
{
    public static class VRGMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            var window = new VRGMessageBoxWindow(messageBoxText, caption, button);
            window.ShowDialog();
            return window.Result;
        }

        public static void Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            var window = new VRGMessageBoxWindow(messageBoxText, caption, button, icon);           
            window.Show();
            window.Closed += ((App) System.Windows.Application.Current).AnyWindow_Closed;
        }
    }
}
