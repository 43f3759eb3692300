/*
 * Opaque value types that reserve a fixed block, sized by StructLayout, for a native info item and
 * its attribute value; Destroy passes an item pointer to Module1.DestroyHmdInfoItem for release.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;

namespace elletor.devcom.client.dc
{
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe internal struct HmdInfoItem
    {
        private long nativeData;

        [StructLayout(LayoutKind.Sequential, Size = 64)]
        [UnsafeValueType]
        [NativeCppClass]
        [CLSCompliant(false)]
        public struct AttrValue
        {
            private long nativeData;
        }

        public static unsafe void Destroy(HmdInfoItem* item)
        {
            Module1.DestroyHmdInfoItem(item);
        }
    }
}
