namespace Selvelix.WPF.Utils.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Collection of native methods.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Returns information about the specified window. The function also returns the value at a specified offset into the window's extra window memory.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        /// <param name="nIndex">The zero-based offset to the value to be retrieved.</param>
        /// <returns>If successful, the requested value produced; otherwise, it is zero.</returns>
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Changes an attribute of the specified window. The function also sets the 32-bit (long) value at the specified offset into the extra window memory.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        /// <param name="nIndex">The zero-based offset to the value to be set.</param>
        /// <param name="dwNewLong">The replacement value.</param>
        /// <returns>Previous value if successful, otherwise zero.</returns>
        [DllImport("user32.dll")]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Sets the last error code for the calling thread.
        /// </summary>
        /// <param name="dwErrCode">The last error code.</param>
        [DllImport("kernel32.dll")]
        internal static extern void SetLastError(uint dwErrCode);

        /// <summary>
        /// Possible window style indices that can be passed to <see cref="WindowStyleType"/>.
        /// </summary>
        internal class WindowAttributeIndex
        {
            /// <summary>
            /// Retrieves the window styles.
            /// </summary>
            public const int GWL_STYLE = -16;
        }

        /// <summary>
        /// Collection of window styles.
        /// </summary>
        internal class WindowStyleType
        {
            /// <summary>
            /// The window has a window menu on its title bar.
            /// </summary>
            public const int WS_SYSMENU = 0x80000;
        }
    }
}
