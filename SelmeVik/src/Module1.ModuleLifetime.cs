/*
 * Keeps the module's load and unload bookkeeping as static state on Module1.
 * InitializeNativeModule records a stage message in a GCHandle slot, counts the load in
 * activeLoadCount, then runs ljy. On failure, HandleLoadFailure undoes the count, and the stored
 * message goes to lja with the exception. OnUnloadEvent, hooked to process exit, runs the same
 * undo at most once per UnloadGuard reset. A depth-counted lock object backs BeginLockScope and
 * EndLockScope, and the two _initatexit methods allocate their exit tables under that scope.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    // Functions
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        // Casting to uint makes 0 and 1 return false and every other value true, negatives
        // included: -1 becomes 0xFFFFFFFF, which is greater than 1.
        return ((uint)__scrt_native_dllmain_reason) > 1;
    }

    [SecuritySafeCritical]
    internal static unsafe int NoOpCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeShutdownPending()
    {
        // True when isExitPending is false and ljg() is true, or when isAppDomainActive is false,
        // ljh() is true and the startup state is uninitialized. Short-circuiting means ljg and ljh
        // run only when the flag before them is false.
        if ((isExitPending || !ljg()) && (isAppDomainActive || !ljh() || __scrt_current_native_startup_state != __scrt_native_startup_state.uninitialized))
        {
            return false;
        }
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLoaderReady()
    {
        return isLoaderReady;
    }

    internal static void ResetLoaderFlag()
    {
        // With LoaderFlag at 0, OnUnloadEvent skips its whole body.
        LoaderFlag = 0;
    }

    internal static void ClearUnloadGuard()
    {
        // Putting UnloadGuard back to 0 reopens the Interlocked.Exchange gate in OnUnloadEvent, so
        // the next unload event runs again.
        UnloadGuard = 0;
    }

    internal static void ClearPendingLoad()
    {
        IsInitialized = false;
    }

    internal static void ResetLoadProgress()
    {
        // Each of the four Reset...Progress methods sets one field back to b.Progress.unprocessed
        // and touches no other state.
        LastProgress = b.Progress.unprocessed;
    }

    internal static void ResetInitProgress()
    {
        CurrentProgress = b.Progress.unprocessed;
    }

    internal static void ResetRegisterProgress()
    {
        ReportedProgress = b.Progress.unprocessed;
    }

    internal static void ResetUnloadProgress()
    {
        PendingProgress = b.Progress.unprocessed;
    }

    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(b.LanguageSupport* support)
    {
        // The stage text is stored before ljk runs, so if loading fails afterward,
        // ReadErrorMessage on this slot returns this text.
        WriteErrorMessage((NativeHandleSlot*) support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ljk();
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe void RegisterUnloadEvents(b.LanguageSupport* support)
    {
        WriteErrorMessage((NativeHandleSlot*) support, "The C++ module failed to load during registration for the unload events.\n");
        // Same store-then-act order; OnUnloadEvent is registered through AddProcessExitHandler.
        AddProcessExitHandler(new EventHandler(OnUnloadEvent));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    [SecurityCritical]
    internal static unsafe int RunExitCallbacks(void* cookie)
    {
        // Exit callbacks run first. _cexit runs only if cexitPending, and it also moves the
        // startup state to uninitialized. isAppDomainActive is cleared last, which together with
        // that state lets the second clause of IsNativeShutdownPending become true.
        _exit_callback();
        isExitPending = false;
        if (cexitPending)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            cexitPending = false;
        }
        isAppDomainActive = false;
        return 0;
    }

    [PrePrepareMethod, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical]
    internal static void OnUnloadEvent(object sender, EventArgs e)
    {
        // Interlocked.Exchange lets only the first unload event through; later events find
        // UnloadGuard already 1 and do nothing.
        if ((LoaderFlag != 0) && (Interlocked.Exchange(ref UnloadGuard, 1) == 0))
        {
            // The decrement result is captured before the callback so that lkb fires only for the
            // last load. A count of 2 drops to 1 and skips lkb; a count of 1 drops to 0 and runs
            // lkb after RunAppExitCallback.
            bool flag = Interlocked.Decrement(ref activeLoadCount) == 0;
            RunAppExitCallback();
            if (flag)
            {
                lkb();
            }
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough, SecurityCritical]
    internal static unsafe void HandleLoadFailure(b.LanguageSupport* support, Exception innerException)
    {
        // Same decrement, callback and lkb sequence as OnUnloadEvent but without the guard. If
        // that cleanup throws, liz receives both the original and the new exception. The bare
        // catch covers throws that are not Exception objects and passes null.
        try
        {
            bool flag = Interlocked.Decrement(ref activeLoadCount) == 0;
            RunAppExitCallback();
            if (flag)
            {
                lkb();
            }
        }
        catch (Exception exception)
        {
            liz(innerException, exception);
        }
        catch
        {
            liz(innerException, null);
        }
    }

    [SecurityCritical]
    internal static unsafe b.LanguageSupport* CreateHandleSlot(b.LanguageSupport* support)
    {
        AllocateGCHandle((NativeHandleSlot*) support);
        return support;
    }

    [SecurityCritical]
    internal static unsafe void FreeHandleSlot(b.LanguageSupport* support)
    {
        FreeGCHandle((NativeHandleSlot*) support);
    }

    [SecurityCritical, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough]
    internal static unsafe void InitializeNativeModule(b.LanguageSupport* support)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            WriteErrorMessage((NativeHandleSlot*) support, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment sits in the finally of an empty try inside a constrained region,
                // so the count and flag are set together. flag then tells the catch blocks whether
                // a decrement through HandleLoadFailure is owed.
                Interlocked.Increment(ref activeLoadCount);
                flag = true;
            }
            ljy(support);
        }
        catch (Exception exception)
        {
            if (flag)
            {
                HandleLoadFailure(support, exception);
            }
            // lja gets whichever stage message was last written into the slot, plus the exception
            // or null.
            lja(ReadErrorMessage((NativeHandleSlot*) support), exception);
        }
        catch
        {
            if (flag)
            {
                HandleLoadFailure(support, null);
            }
            lja(ReadErrorMessage((NativeHandleSlot*) support), null);
        }
    }

    [SecuritySafeCritical]
    internal static unsafe string ReadErrorMessage(NativeHandleSlot* slot)
    {
        // The slot holds a GCHandle's IntPtr as a 64-bit value. AllocateGCHandle must have run
        // first, since converting the zero that FreeGCHandle leaves behind throws.
        GCHandle handle = (GCHandle) new IntPtr(*((long*) slot));
        return (string) handle.Target;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe NativeHandleSlot* WriteErrorMessage(NativeHandleSlot* slot, string t)
    {
        GCHandle handle = (GCHandle) new IntPtr(*((long*) slot));
        handle.Target = t;
        return slot;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe void FreeGCHandle(NativeHandleSlot* slot)
    {
        GCHandle handle = (GCHandle) new IntPtr(*((long*) slot));
        // The slot is zeroed after Free so it no longer holds the freed handle value.
        handle.Free();
        *((long*) slot) = 0L;
    }

    [DebuggerStepThrough, SecuritySafeCritical]
    internal static unsafe NativeHandleSlot* AllocateGCHandle(NativeHandleSlot* slot)
    {
        // The handle starts with a null target, which WriteErrorMessage fills later. Expected
        // order: CreateHandleSlot, WriteErrorMessage, ReadErrorMessage, FreeHandleSlot.
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *((long*) slot) = ptr.ToInt64();
        return slot;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        // Widens the int count to ulong and calls the overload that takes a ulong count.
        __ehvec_dtor(ptr, size, (ulong) count, destructor);
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe ValueType GetStoredValue()
    {
        // A non-null LockHandle is turned into a GCHandle and returned boxed as a ValueType;
        // otherwise the result is null.
        if (LockHandle != null)
        {
            IntPtr ptr = new IntPtr(LockHandle);
            return GCHandle.FromIntPtr(ptr);
        }
        return null;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe void SetStoredValue(object value)
    {
        // LockHandle is cleared before SetLockObject stores the new value.
        LockHandle = null;
        SetLockObject(value);
    }

    [SecurityCritical, DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasLockObject()
    {
        return (GetLockObject() != null);
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static void IncrementLockDepth()
    {
        if (!HasLockObject())
        {
            // The first scope creates a fresh lock object and resets LockDepth to 0, so the
            // increment below leaves it at 1. Nested scopes go 1, 2, and DecrementLockDepth clears
            // the object when the depth falls back to 0.
            SetStoredValue(new object());
            LockDepth = 0;
        }
        LockDepth++;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void DecrementLockDepth()
    {
        LockDepth--;
        // ClearLockObject runs only when the last nested scope ends, so inner scopes keep the lock object.
        if (LockDepth == 0)
        {
            ClearLockObject();
        }
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static void AcquireLock()
    {
        Monitor.Enter(GetLockObject());
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        Monitor.Exit(GetLockObject());
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryAcquireLock()
    {
        bool flag = false;
        // Without a lock object this returns false at once instead of calling Monitor.Enter;
        // TryReleaseLock follows the same rule for Monitor.Exit.
        if (HasLockObject())
        {
            AcquireLock();
            flag = true;
        }
        return flag;
    }

    [SecurityCritical, DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryReleaseLock()
    {
        bool flag = false;
        if (HasLockObject())
        {
            ReleaseLock();
            flag = true;
        }
        return flag;
    }

    [SecurityCritical, DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool BeginLockScope()
    {
        IncrementLockDepth();
        return HasLockObject();
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void EndLockScope()
    {
        DecrementLockDepth();
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool flag = true;
        int num = 0;
        if (BeginLockScope() == flag)
        {
            // 0x100 is 256 bytes, room for 0x20 (32) entries of 8 bytes. Start and end are set
            // equal so the table begins empty, and the start pointer is stored encoded.
            IntPtr ptr = Marshal.AllocHGlobal(0x100);
            atExitTableStart = (delegate* <void> *) EncodePointer((void*) ptr);
            atExitTableEnd = atExitTableStart;
            atExitTableSize = 0x20;
            num = 1;
        }
        return num;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool flag = true;
        if (BeginLockScope() == flag)
        {
            IntPtr ptr = Marshal.AllocHGlobal(0x100);
            __onexitbegin_app_domain = (delegate* <void> *) EncodePointer((void*) ptr);
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 0x20;
        }
        // Unlike _initatexit_m, which returns 1 only when the lock scope yields a lock object,
        // this returns 1 whether or not the table was allocated.
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // Uses b.ThisModule only to reach the module that contains it.
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        // The function-pointer value is treated as a metadata token. Its low 32 bits are resolved
        // to a method in this module, and that method's entry point is returned.
        RuntimeMethodHandle handle = GetThisModuleHandle().ResolveMethodHandle((int) ((long) methodToken));
        IntPtr functionPointer = handle.GetFunctionPointer();
        return (delegate* <void*>) functionPointer.ToPointer();
    }
}
