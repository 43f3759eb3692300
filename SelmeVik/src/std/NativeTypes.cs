/*
 * Opaque value types sized for native objects: each struct reserves the byte count that its
 * StructLayout Size gives and declares only a private long. The structs that have Destroy pass
 * their pointer to a Module1 release call. The nested JSON structs only reserve storage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct NativeHandle64
    {
        private long nativeData;

        public static unsafe void Destroy(NativeHandle64* handle)
        {
            Module1.DestroyAwc(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct NativeSpan16
    {
        private long nativeData;

        public static unsafe void Destroy(NativeSpan16* span)
        {
            Module1.ReleaseStringVectorBase(span);
        }
    }
}

namespace nlohmann.json_abi_v3_11_3
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct JsonNativeHandle
    {
        private long nativeData;

        public static unsafe void Destroy(JsonNativeHandle* handle)
        {
            Module1.DestroyJsonObject(handle);
        }

        [StructLayout(LayoutKind.Sequential, Size = 16)]
        [NativeCppClass]
        internal struct JsonNativeData
        {
            private long nativeData;
        }

        /// <summary>
        /// Explicit layout with FieldOffset(0) fixes where the field sits, and Size makes the whole
        /// struct eight bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        [NativeCppClass]
        internal struct json_value
        {
            [FieldOffset(0)]
            private long nativeData;
        }
    }
}
