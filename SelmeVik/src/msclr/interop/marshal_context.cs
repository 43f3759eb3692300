/*
 * Collects objects in _clean_up_list and disposes them together when the context itself is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class marshal_context : IDisposable
    {
        // Fields
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        // Methods
        private void DisposeAll()
        {
            IDisposable disposable = null;
            // Walks the list from first to last, disposing each IDisposable entry and skipping any
            // other object; Dispose(false) disposes nothing.
            foreach (object obj2 in this._clean_up_list)
            {
                disposable = obj2 as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeAll();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
