namespace Selvelix.WPF.Utils.Extensions
{
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Interop;

    using Selvelix.WPF.Utils;
    using Selvelix.WPF.Utils.Interop;
    using Selvelix.WPF.Utils.Windows;

    /// <summary>
    /// Extension class for <see cref="Window"/>.
    /// </summary>
    public static class WindowExtensions
    {
        /// <summary>
        /// Shows the dialog asynchronously.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <returns>Nothig.</returns>
        /// <remarks>
        /// Unlike <see cref="Window.ShowDialog"/>, this awaits show dialog operation and returns control to
        /// caller immediately.
        /// </remarks>
        public static async Task ShowDialogAsync(this Window window)
        {
            // Yielding returns an incomplete task to the caller before the dialog opens.
            // ShowDialog then runs in the continuation on the captured context, and the task
            // completes only after the dialog closes.
            await Task.Yield();
            window.ShowDialog();
        }

        /// <summary>
        /// Shows the dialog asynchronously.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <returns>Nothig.</returns>
        /// <remarks>
        /// Unlike <see cref="Window.ShowDialog"/>, this awaits show dialog operation and returns control to
        /// caller immediately.
        /// </remarks>
        public static async Task ShowDialogAsync(this BaseWindow window)
        {
            await Task.Yield();
            // The window may close before the continuation runs, and WPF does not allow showing a
            // closed window.
            if (!window.IsClosed)
            {
                window.ShowDialog();
            }
        }

        /// <summary>
        /// Hides the close button from window.
        /// </summary>
        /// <param name="window">The window.</param>
        public static void HideCloseButton(this Window window)
        {
            // Handle is zero until the window's native source exists, so call this once the window
            // has been shown or its source initialized.
            Interaction.HideCloseButton(new WindowInteropHelper(window).Handle);
        }
    }
}
