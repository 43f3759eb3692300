// Stand-in for the C++ side that the decompiled Module1 glue calls into: MSVC STL and PPL helpers, the CRT
// (floor, abs, sign, MultiByteToWideChar) and the C++/CLI module start-up state. Nothing managed reaches most
// of them; they are no-ops or return defaults. Memory blocks are real (NativeMemory), as are the CRT maths.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal enum __scrt_native_startup_state { uninitialized, initializing, initialized }

    internal static bool IsInitialized, isLoaderReady, isExitPending, cexitPending, isAppDomainActive;
    internal static b.Progress LastProgress, CurrentProgress, ReportedProgress, PendingProgress;
    internal static int UnloadGuard, LoaderFlag, activeLoadCount, LockDepth, atExitTableSize, __exit_list_size_app_domain;
    internal static int __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static void* LockHandle;
    internal static delegate*<void>* atExitTableStart, atExitTableEnd, __onexitbegin_app_domain, __onexitend_app_domain;
    private static object lockObject;

    internal static double floor(double x) => Math.Floor(x);
    internal static double abs(double x) => Math.Abs(x);
    internal static int _dsign(double x) => double.IsNegative(x) ? 1 : 0;

    /// <summary>
    /// Unlike the Win32 function, which fills the wide buffer when wideCount is not zero, this stub
    /// never writes to wide and ignores codePage, flags and wideCount. It only returns the length
    /// of the decoded text, and that length counts the terminator when count is negative.
    /// </summary>
    internal static int MultiByteToWideChar(uint codePage, uint flags, sbyte* str, int count, void* wide, int wideCount)
        => count < 0 ? new string(str).Length + 1 : new string(str, 0, count).Length;

    internal static void* AllocateNew(ulong size) => NativeMemory.AllocZeroed((nuint)size);
    internal static void* AllocateRaw(ulong size) => NativeMemory.Alloc((nuint)size);
    internal static void* AllocateSized(ulong size) => NativeMemory.Alloc((nuint)size);
    internal static void* @new(ulong size, void* where) => where;
    internal static void* new_has_ptr(ulong size, void* where) => where;
    internal static void ReleaseBlock(void* block) => NativeMemory.Free(block);
    internal static void FreeSized(void* block, ulong size) => NativeMemory.Free(block);
    internal static void delete_sized(void* block, ulong size) => NativeMemory.Free(block);
    internal static void delete(void* block, ulong size) => NativeMemory.Free(block);
    /// <summary>
    /// Returns the pointer unchanged, whereas the Win32 EncodePointer returns an encoded value that
    /// only DecodePointer turns back.
    /// </summary>
    internal static void* EncodePointer(void* ptr) => ptr;
    internal static sbyte* GetCharBufferText(NativeCharBuffer* buffer) => *(sbyte**)buffer;

    internal static NativeInstances* ConstructNativeInstances(NativeInstances* self) => self;
    internal static ManagerInstances* ResetManagerInstances(ManagerInstances* self) => self;
    internal static void DestroyBea(NativeManagerHandle* self) => NativeMemory.Free(self);
    internal static void DestroyNativeHmdHandle(NativeHmdHandle* self) { }
    internal static void DestroyHmdInfoItem(elletor.devcom.client.dc.HmdInfoItem* item) { }
    internal static void DestroyAwc(std.NativeHandle64* handle) { }
    internal static void DestroyJsonObject(nlohmann.json_abi_v3_11_3.JsonNativeHandle* handle) { }

    // STL / PPL helpers of the glue.
    internal static bool use_direct_construction() => false;
    internal static bool IsConstantEvaluated() => false;
    internal static bool copy_visitor_to(void* obj, void* arg) => false;
    internal static bool TryVisitEdge(void* obj, void* arg) => false;
    internal static bool TryVisitNode(void* obj, void* arg) => false;
    internal static bool TryVisitAgk(void* obj, void* arg) => false;
    internal static bool TryVisitAgj(void* obj, void* arg) => false;
    internal static bool TryVisitAgg(void* obj, void* arg) => false;
    internal static bool TryVisitAgf(void* obj, void* arg) => false;
    internal static bool get_val_from(void* obj, void* arg) => false;
    internal static bool get_val_ref(void* obj, void* arg) => false;
    internal static std.filesystem.path* clone_value_to_ref(std.filesystem.path* path) => path;
    internal static std.filesystem.path* ConcatPaths(std.filesystem.path* self, std.filesystem.path* other) => self;
    internal static void* release_dll_pointer(void* pointer) => null;
    internal static void value_to_function_template_with_non_template_param_to_type_from_type_and_type(void* self, void* value) { }
    internal static void call_deleter(void* deleter, void* pointer) { }
    internal static void hold_alloc_holder(void* self) { }
    internal static void hold_alloc_handler(void* self) { }
    internal static void alloc_data(void* self, void* other) { }
    internal static void copy_val_handler(void* self, void* other) { }
    internal static void copy_val_only_none(void* self) { }
    internal static void copy_has_ptr_handler(void* self, void* other) { }
    internal static void AddRefCounter(void* self) { }
    internal static void ReleaseRefCounter(void* self) { }
    internal static void DestroyException(void* self) { }
    internal static void DestroyLogicError(void* self) { }
    internal static void DestroyRuntimeError(void* self) { }
    internal static void DestroyAiq(void* self) { }
    internal static void DestroyAki(void* self) { }
    internal static void DestroyAka(void* self) { }
    internal static void DestroyAkb(void* self) { }
    internal static void DestroyAoc(void* self) { }
    internal static void DestroyAoj(void* self) { }
    internal static void DestroyAoo(void* self) { }
    internal static void DestroyAwr(void* self) { }
    internal static void DestroyContextCallback(void* self) { }
    internal static void InvokeContextCallback(void* self, void* context) { }
    internal static void MoveAkb(void* self, void* other) { }
    internal static void MoveAka(void* self, void* other) { }
    internal static void MoveAiz(void* self, void* other) { }
    internal static void AssignAiw(void* self, void* other) { }
    internal static void AssignApe(void* self, void* first, void* second) { }
    internal static void AssignApl(void* self, void* first, void* second) { }
    internal static void AssignPromiseStateImpl(void* self, void* other, bool moved) { }
    internal static void DestroyPromiseStateImpl(long state) { }
    internal static void PushBackDeviceDesc(void* self, void* value) { }
    internal static void DestroyDeviceDescVector(void* self) { }
    internal static void DestroyDeviceDescMembers(void* self) { }
    internal static void ReallocateDeviceDescs(void* self, ulong capacity) { }
    internal static ulong GetDeviceDescCapacity(void* self) => 0;
    internal static ulong GetDeviceDescMaxCount(void* self) => 74382032555280450UL;
    internal static void InitDeviceDescValue(void* self) { }
    internal static void InitDeviceDescValue(void* self, long first, long last, long end) { }
    internal static elletor.devcom.client.dc.DeviceDesc* CopyConstructDeviceDesc(elletor.devcom.client.dc.DeviceDesc* self, elletor.devcom.client.dc.DeviceDesc* source) => self;
    internal static elletor.devcom.client.dc.DeviceDesc* MoveConstructDeviceDesc(elletor.devcom.client.dc.DeviceDesc* self, elletor.devcom.client.dc.DeviceDesc* source) => self;
    /// <summary>
    /// Throws a managed InvalidOperationException, where the STL raises std::length_error with this
    /// message.
    /// </summary>
    internal static void ThrowVectorTooLong() => throw new InvalidOperationException("vector too long");
    /// <summary>
    /// Throws OutOfMemoryException, where C++ raises std::bad_array_new_length.
    /// </summary>
    internal static void ThrowBadArrayNewLength() => throw new OutOfMemoryException("bad array new length");
    internal static void TidyStringVector(void* self) { }
    internal static void CopyChars(sbyte* destination, sbyte* source, ulong count) => Buffer.MemoryCopy(source, destination, count, count);
    internal static void PushBackChar(void* self, sbyte ch) { }
    internal static std.awv* IdentityVectorPointer(std.awv* self) => self;
    internal static void* IdentityContainerPointer(void* self) => self;
    internal static void TidySpan(void* self) { }
    internal static void ClearSpan(void* self) { }
    internal static void TakeSpanContents(void* self, void* other) { }
    internal static void AdoptContainer(void* self, void* container) { }
    internal static std.NativeCharBuffer* AssignCharsToString(std.NativeCharBuffer* self, sbyte* chars, ulong count) => self;
    internal static ulong ConvertLength(ulong length) => length;
    internal static ulong StringLength(sbyte* str) => (ulong)MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)str).Length;
    internal static void NoOpAssign(void* self, void* other) { }
    internal static void ReleaseStringHolderBase(void* self) { }
    internal static void AssignStringValue(void* self, void* value) { }

    // C++/CLI module start-up and exit of the CRT.
    internal static void _app_exit_callback() { }
    internal static void _exit_callback() { }
    /// <summary>
    /// Does nothing here, whereas the CRT's _cexit runs the registered atexit and _onexit functions
    /// and flushes the streams, without ending the process.
    /// </summary>
    internal static void _cexit() { }
    internal static void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor)
    {
        for (ulong i = count; i > 0; i--)
        {
            destructor((byte*)ptr + (i - 1) * size);
        }
    }
    internal static void liz(Exception innerException, Exception cleanupException) => throw new TypeInitializationException("Module1", innerException);
    internal static void lja(string message, Exception innerException) => throw new TypeInitializationException("Module1", innerException);
    internal static void AddProcessExitHandler(EventHandler handler) => AppDomain.CurrentDomain.ProcessExit += handler;
    internal static bool ljg() => true;
    internal static bool ljh() => true;
    internal static void ljk() { }
    internal static void ljy(b.LanguageSupport* support) { }
    internal static void lkb() { }
    internal static void SetLockObject(object value) => lockObject = value;
    internal static object GetLockObject() => lockObject;
    internal static void ClearLockObject() => lockObject = null;
}
