using EDIDParser;
using Selvelix.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using VR.Tool.Common.Attributes;
using VR.Tool.Core.Enums.Display;

namespace VR.Tool.WpfApp.Services
{
    /// <summary>
    /// Static P/Invoke wrapper over the native direct-mode DLL. All EDID buffers use a fixed
    /// 256-byte stride.
    /// </summary>
    [DornerexTool]
    public class NvApiDllWrapper
    {
        public const int EDIDSize = 256;
        /// <summary>
        /// The path is relative, so the DLL and its version are resolved against the process
        /// working directory.
        /// </summary>
        private const string _dllPath = @"VrToolDeps\NvApiDllWrapper.dll";

        // C# wrapper functions

        /**
         Call this to enable or disable NVidia tiled display direct mode for a display with specified vendor id
         Since all displays belonging to the same HMD will have the same vendor id, this will toggle direct mode
         for both displays in an HMD with two displays.
         
         Params: vendor_id - the 3 char vendor/manufacturer ID of the HMD to toggle direct mode on or off
         
         Return: true on success, false on fail
         */

        /* Displays also have a product ID to identify them. This also can be read from the EDID. Product ID is not
         * currently used to engage direct mode, as all product IDs are returned from the initial enumeration, which 
         * is explained further below */


        public static bool SetDirectMode(string vendorId, bool enable)
        {
            if (vendorId == null)
            {
                return false;
            }

            // A non-empty message from the native side is treated as failure and thrown, whatever
            // the bool result says.
            StringBuilder errBuffer = new StringBuilder(EDIDSize);

            // The capacity passed as the length is 256, which matches the buffer allocated above.
            bool result = SetDirectModeNative(vendorId, enable, errBuffer, (uint)errBuffer.Capacity);

            if (errBuffer.Length > 0)
            {
                throw new InvalidOperationException(errBuffer.ToString());
            }

            return result;
        }

        /**
         Call this to check if a display is in direct mode or is capable of direct mode
         
         Params: vendor_id - the 3 char vendor ID to look for
         
         Return: the direct mode capability of the display
         */
        public static DirectModeCapability GetCapability(string vendorId)
        {
            if (vendorId == null)
            {
                // A null vendor id is reported as unsupported without calling native code.
                return DirectModeCapability.NotSupported;
            }

            StringBuilder errBuffer = new StringBuilder(EDIDSize);

            var result = GetCapabilityNative(vendorId, errBuffer, (uint)errBuffer.Capacity);

            if (errBuffer.Length > 0)
            {
                throw new InvalidOperationException(errBuffer.ToString());
            }

            return result;
        }

        /**
         Call this to get the IDs of displays that are in direct mode. Use this to get information about use the displays for
         rendering and instruct your way to determine what type of display is being driven. You can use the vendor ID and 
         and product ID from the EDID to do this. The status of the display as being in direct mode or not can be determined by
         calling the GetCapability function */

        /**
         Call this to get a list of the first 'Count' of the display edids that are marked as direct mode capable
         
         Params: vendor_id - the 3 char vendor/manufacturer ID of the HMD to check for direct mode
                 edids - a pointer to an array of bytes to hold the edids of the displays in direct mode. 
                         Each edid is of size DMD_DISPLAY_ID_STRUCTURE_SIZE 256
                  pcnt - pointer to an integer used to store the number of edids found
         
         Return: the status of the check operation; Success if direct mode is supported by the HMD and at least 
                 one direct mode display was found
         
         The maximum number will Count returned will be 2. This function is to be used by application to determine
         which display is currently in direct mode to support rendering for two displays if required.
         Passing a null value for edids will cause the system to return the count parameter. The caller can then
         allocate enough memory and a array of displays and pass in the allocated memory to a subsequent
         call to GetDisplayEdids.
         
         The caller should call this function in two passes. The first call should simply obtain the correct
         count of the used display identifiers, and return without any of the buffers being written to.
         This allows the application to set aside an appropriate amount of memory before making a second call to
         retrieve the actual identifier list.
         */
        public static List<EDID> GetDirectModeDisplays(string vendorId)
        {
            List<EDID> edids = new List<EDID>();
            int cnt = 0;
            byte[] edidsArray = GetDirectModeDisplaysBytes(vendorId, ref cnt);
            // A null buffer (null vendor or non-success status) throws here instead of returning
            // an empty list.
            Guard.IsNotNullInContext(edidsArray, "edidsArray");

            for (int i = 0; i < cnt; i++)
            {
                byte[] edidBytes = new byte[EDIDSize];
                Array.Copy(edidsArray, i * EDIDSize, edidBytes, 0, EDIDSize);
                edids.Add(new EDID(edidBytes));
            }

            return edids;
        }
        /// <summary>
        /// Uses two passes. The first call with a null pointer only returns the count, and the
        /// second fills a pinned buffer of cnt*256 bytes. It returns null on a null vendor or on
        /// any non-success status.
        /// </summary>
        public static byte[] GetDirectModeDisplaysBytes(string vendorId, ref int cnt)
        {
            if (vendorId == null)
            {
                return null;
            }

            byte[] edidsArray = null;

            // Get required buffer size for EDIDs (number of displays)
            DirectModeDisplayStatus status = GetDirectModeDisplaysNative(vendorId, out cnt, IntPtr.Zero);

            // if buffer transfer is required, prepare the buffer from the C++ layer
            if (status == DirectModeDisplayStatus.NotEnoughMemory)
            {
                edidsArray = new byte[EDIDSize * cnt]; // edid size is fixed to 256 in c++ file
                // The array is pinned so the native side can write into it. The handle is freed
                // even if the call throws.
                GCHandle gcHandle = GCHandle.Alloc(edidsArray, GCHandleType.Pinned);

                try
                {
                    IntPtr edidsPtr = gcHandle.AddrOfPinnedObject();
                    // cnt is rewritten here, so callers see the count from the second pass.
                    status = GetDirectModeDisplaysNative(vendorId, out cnt, edidsPtr);
                }
                finally
                {
                    if (gcHandle.IsAllocated)
                    {
                        gcHandle.Free();
                    }
                }
            }

            if (status != DirectModeDisplayStatus.Detected)
                return null;

            return edidsArray;
        }

        /// <summary>
        /// Keeps only EDIDs whose vendor/product bytes are all non-zero and whose manufacturer code
        /// equals vendorId.
        /// </summary>
        public static List<EDID> GetDisplays(string vendorId)
        {
            List<EDID> edids = new List<EDID>();
            int cnt = 0;
            byte[] edidsArray = GetDisplaysBytes(vendorId, ref cnt);
            for (int i = 0; i < cnt; i++)
            {
                byte[] edidBytes = new byte[EDIDSize];
                Array.Copy(edidsArray, i * EDIDSize, edidBytes, 0, EDIDSize);

                if (edidBytes[1] != 0 && edidBytes[2] != 0 && edidBytes[3] != 0)
                {
                    EDID edid = new EDID(edidBytes);
                    if (edid.ManufacturerCode == vendorId)
                        edids.Add(edid);
                }
            }
            return edids;
        }

        /// <summary>
        /// Returns the regular display EDIDs followed by the direct-mode EDIDs when direct mode is
        /// enabled. cnt becomes the total, for example 1 regular plus 2 direct-mode gives 3 blocks.
        /// </summary>
        public static byte[] GetDisplaysBytes(string vendorId, ref int cnt)
        {
            var directMode = GetCapability(vendorId);
            Boolean getDirectModeDisplays = directMode == DirectModeCapability.Enabled;

            // The count is read before the fill call. The buffer is sized from it, and the native
            // side is assumed to write no more than cnt blocks.
            cnt = GetDisplayCountNative();

            byte[] edidsArray = new byte[EDIDSize * cnt];

            // With no displays, the direct-mode EDIDs are not fetched either, and an empty array
            // is returned.
            if (cnt == 0)
                return edidsArray;

            GCHandle gcHandle = GCHandle.Alloc(edidsArray, GCHandleType.Pinned);

            try
            {
                IntPtr edidsPtr = gcHandle.AddrOfPinnedObject();
                GetDisplaysNative(edidsPtr);
            }
            finally
            {
                if (gcHandle.IsAllocated)
                {
                    gcHandle.Free();
                }
            }

            int dmCnt = 0;
            byte[] concatenatedArray;
            if (getDirectModeDisplays)
            {
                byte[] dmEdids = GetDirectModeDisplaysBytes(vendorId, ref dmCnt);
                // When direct mode is enabled, a failed direct-mode query throws here rather than
                // returning only the regular displays.
                Guard.IsNotNullInContext(dmEdids, "dmedids");
                concatenatedArray = new byte[edidsArray.Length + dmEdids.Length];
                edidsArray.CopyTo(concatenatedArray, 0); // dsp edids
                dmEdids.CopyTo(concatenatedArray, edidsArray.Length); // dm edids
            }
            else
            {
                concatenatedArray = edidsArray;
            }

            cnt = cnt + dmCnt;
            return concatenatedArray;
        }
        public static string DllFileName { get => Path.GetFileName(_dllPath); }

        public static string GetDllVersion()
        {
            return FileVersionInfo.GetVersionInfo(_dllPath).FileVersion;
        }

        #region DLL Functions
        /// <summary>
        /// The bools are marshalled as one byte each to match the native signature.
        /// </summary>
        [DllImport(_dllPath, EntryPoint = "SetDirectMode", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        static extern bool SetDirectModeNative(string vendor_id, [MarshalAs(UnmanagedType.U1)] bool enable,
            StringBuilder err_msg, UInt32 err_msg_len);

        [DllImport(_dllPath, EntryPoint = "GetCapability", CallingConvention = CallingConvention.Cdecl)]
        static extern DirectModeCapability GetCapabilityNative(string vendor_id, StringBuilder err_msg, UInt32 err_msg_len);

        [DllImport(_dllPath, EntryPoint = "GetDirectModeDisplays", CallingConvention = CallingConvention.Cdecl)]
        static extern DirectModeDisplayStatus GetDirectModeDisplaysNative(string vendor_id, out int cnt,
            [In, Out] IntPtr edids);

        [DllImport(_dllPath, EntryPoint = "GetDisplays", CallingConvention = CallingConvention.Cdecl)]
        static extern void GetDisplaysNative([In, Out] IntPtr edids);

        [DllImport(_dllPath, EntryPoint = "GetDisplayCount", CallingConvention = CallingConvention.Cdecl)]
        static extern int GetDisplayCountNative();
        #endregion
    }
}
