/*
 * Owns a native sbyte buffer and hands it to Module1.ReleaseBlock when disposed. Dispose(true)
 * goes through Cleanup while Dispose(false) calls ReleasePointer directly, so both paths free the
 * same pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal unsafe class NativeBuffer : context_node_base, IDisposable
    {
        // Fields
        private unsafe sbyte* _ptr;

        // Methods
        private void Cleanup()
        {
            this.ReleasePointer();
        }

        private unsafe void ReleasePointer()
        {
            Module1.ReleaseBlock((void*) this._ptr);
            GC.KeepAlive(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Cleanup();
            }
            else
            {
                this.ReleasePointer();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
