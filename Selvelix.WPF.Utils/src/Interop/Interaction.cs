namespace Selvelix.WPF.Utils.Interop
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Contains static methods for user interaction with 
    /// other processes.
    /// </summary>
    public static class Interaction
    {
        /// <summary>
        /// Hides system menu (control box) from window.
        /// </summary>
        /// <param name="windowHandle">The window handle.</param>
        public static void HideCloseButton(nint windowHandle)
        {
            // The current style is read first so that only the WS_SYSMENU bit is cleared and every
            // other style bit is written back unchanged.
            int windowsStyle = NativeMethods.GetWindowLong(windowHandle, NativeMethods.WindowAttributeIndex.GWL_STYLE);
            SetWindowLong(
                windowHandle,
                NativeMethods.WindowAttributeIndex.GWL_STYLE,
                windowsStyle & ~NativeMethods.WindowStyleType.WS_SYSMENU);
        }

        /// <summary>
        /// Sets the window attributes.
        /// </summary>
        /// <param name="windowHandle">The window's handle.</param>
        /// <param name="index">The index.</param>
        /// <param name="value">The new value.</param>
        /// <returns>The previous value of the specified 32-bit integer.</returns>
        private static int SetWindowLong(nint windowHandle, int index, int value)
        {
            // A zero result is also a valid previous style, so the last error is cleared first. A
            // zero result then throws only if a nonzero error code is reported afterwards.
            NativeMethods.SetLastError(0);
            int result = NativeMethods.SetWindowLong(windowHandle, index, value);
            if (result == 0)
            {
                int errCode = Marshal.GetLastWin32Error();
                if (errCode != 0)
                {
                    throw new Win32Exception(errCode);
                }
            }

            return result;
        }
    }
}
