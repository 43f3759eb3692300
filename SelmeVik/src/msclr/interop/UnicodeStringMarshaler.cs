/*
 * Copies a managed string into unmanaged UTF-16 memory for a native caller and frees that copy on
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal partial class UnicodeStringMarshaler : context_node_base, IDisposable
    {
        // Fields
        private IntPtr _ip;

        // Methods
        public unsafe UnicodeStringMarshaler(char** _to_object, string _from_object)
        {
            // StringToHGlobalUni allocates a null-terminated copy, or returns zero for a null
            // string. The pointer is written into the caller's char* slot and stays valid until
            // lux frees it.
            this._ip = Marshal.StringToHGlobalUni(_from_object);
            *((long*) _to_object) = this._ip.ToInt64();
        }

        private void lux()
        {
            Marshal.FreeHGlobal(this._ip);
        }

        private void Cleanup()
        {
            this.lux();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Cleanup();
            }
            else
            {
                this.lux();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
