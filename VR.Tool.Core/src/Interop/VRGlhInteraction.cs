/*
 * Calls the native vrglh library through Cdecl imports and turns a nonzero Win32 last-error code
 * into a Win32Exception. Every public wrapper clears the thread's last error, makes the native
 * call, and then checks the error. Pointer arguments refer to memory the caller supplies, and the
 * wrappers neither allocate nor free it. The wrappers enforce no call order, so any sequence the
 * native library needs is up to callers.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace VR.Tool.Core.Interop
{
    internal class VRGlhInteraction
    {
        private class NativeMethods
        {
            [DllImport("kernel32.dll")]
            internal static extern void SetLastError(uint dwErrCode);

            /// <summary>
            /// SetLastError = true makes the runtime keep the error code left by the native call,
            /// and that is the code Marshal.GetLastWin32Error reads afterwards.
            /// </summary>
            [DllImport(@"Installer\vrglh.dll", EntryPoint = "vrglhInit", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
            internal static extern int VRGlhInit();

            [DllImport(@"Installer\vrglh.dll", EntryPoint = "vrglhGetDeviceInfo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
            internal static extern int VRGlhGetDeviceInfo(IntPtr cnt, IntPtr sn, IntPtr devtype);

            [DllImport(@"Installer\vrglh.dll", EntryPoint = "vrglhGetConnectedSensors", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
            internal static extern int VRGlhGetConnectedSensors(int id, IntPtr sensors);

            [DllImport(@"Installer\vrglh.dll", EntryPoint = "vrglhPollSensors", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
            internal static extern int VRGlhPollSensors(int id, IntPtr data);

            [DllImport(@"Installer\vrglh.dll", EntryPoint = "vrglhFree", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
            internal static extern void VRGlhFree();
        }

        public static int VRGlhInit()
        {
            // Clearing the error first means a code left by an earlier call is not reported as a
            // failure of this one.
            NativeMethods.SetLastError(0);
            var returnValue =  NativeMethods.VRGlhInit();
            EnsureSuccessfulExecutionOrThrow();
            return returnValue;
        }

        public static void VRGlhGetDeviceInfo(IntPtr cnt, IntPtr sn, IntPtr devtype)
        {
            NativeMethods.SetLastError(0);
            NativeMethods.VRGlhGetDeviceInfo(cnt, sn, devtype);
            EnsureSuccessfulExecutionOrThrow();
        }

        public static void VRGlhGetConnectedSensors(int id, IntPtr sensors)
        {
            NativeMethods.SetLastError(0);
            NativeMethods.VRGlhGetConnectedSensors(id, sensors);
            EnsureSuccessfulExecutionOrThrow();
        }

        public static int VRGlhPollSensors(int id, IntPtr data)
        {
            NativeMethods.SetLastError(0);
            var result = NativeMethods.VRGlhPollSensors(id, data);
            EnsureSuccessfulExecutionOrThrow();
            return result;
        }

        public static void VRGlhFree()
        {
            NativeMethods.SetLastError(0);
            NativeMethods.VRGlhFree();
            EnsureSuccessfulExecutionOrThrow();
        }

        /// <summary>
        /// Zero means success. Any other code is thrown with its system message, and the native
        /// return value never reaches the caller.
        /// </summary>
        private static void EnsureSuccessfulExecutionOrThrow()
        {
            var lastWin32Error = Marshal.GetLastWin32Error();
            if(lastWin32Error != 0)
            {
                throw new Win32Exception(lastWin32Error);
            }
        }
    }
}
