/*
 * Static helpers that work on native objects through raw pointers. They cover reference-counted
 * slots for cancellation tokens, forwarding assignment and release wrappers, in-place construction
 * and destruction of 248-byte DeviceDesc records inside a growable buffer, and character-buffer
 * helpers. Two methods read System.Text.Json arrays into managed lists. Objects are reached by
 * address, and the first 8-byte word of an object is often read or written as the pointer it
 * holds. Most assign and construct helpers forward to another Module1 method and return self so
 * calls can be chained.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal unsafe partial class Module1
{
    #pragma warning disable 68, 109, 114, 162, 164, 169, 183, 219, 414, 1522, 1717, 1957

    /// <summary>
    /// Reads the pointer stored in the first word of _Arg1 and lets TryVisitAgk decide the match;
    /// the bool is marshalled as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CompareIteratorToPointer(DeviceComms.bl.__l2.agk* _Obj, void** _Arg1)
    {
        bool flag = TryVisitAgk(_Obj, (void*)(*(long*)_Arg1));
        return flag;
    }

    /// <summary>
    /// Identity helper: hands the same iterator pointer back unchanged, with no copy and no
    /// dereference.
    /// </summary>
    internal static DeviceComms.bl.__l2.agk* ReturnIteratorPointer(DeviceComms.bl.__l2.agk* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same pattern as CompareIteratorToPointer, but for the agj iterator type and routed through
    /// TryVisitAgj.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CompareAltIteratorToPointer(DeviceComms.bp.__l2.agj* _Obj, void** _Arg1)
    {
        bool flag = TryVisitAgj(_Obj, (void*)(*(long*)_Arg1));
        return flag;
    }

    internal static DeviceComms.bp.__l2.agj* ReturnAltIteratorPointer(DeviceComms.bp.__l2.agj* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Unwraps _Arg1 to the pointer in its first word and passes it to TryVisitAgg along with the
    /// agg iterator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CompareAggIteratorToPointer(ar.__l2.agg* _Obj, void** _Arg1)
    {
        bool flag = TryVisitAgg(_Obj, (void*)(*(long*)_Arg1));
        return flag;
    }

    internal static ar.__l2.agg* ReturnAggIteratorPointer(ar.__l2.agg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Unwraps _Arg1 the same way and forwards it to TryVisitAgf; the result comes straight from
    /// that call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CompareFieldIteratorToPointer(ar.__l2.agf* _Obj, void** _Arg1)
    {
        bool flag = TryVisitAgf(_Obj, (void*)(*(long*)_Arg1));
        return flag;
    }

    internal static ar.__l2.agf* ReturnFieldIteratorPointer(ar.__l2.agf* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Placement form: size is ignored and _Where comes back unchanged, so the object is built in
    /// memory the caller already owns. The overloads below differ only in the tag type.
    /// </summary>
    internal static void* PlacementAllocate(ulong size, void* _Where, u.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Matching placement release: it frees nothing, because the caller still owns the memory at
    /// place.
    /// </summary>
    internal static void delete(void* block, void* place, u.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Runs DestroyException on self viewed as std.exception; it throws nothing, whatever the name
    /// says.
    /// </summary>
    internal static void RethrowInvalidOperation(Concurrency.invalid_operation* self)
    {
        DestroyException((std.exception*)self);
    }

    internal static void RethrowTaskCanceled(Concurrency.task_canceled* self)
    {
        DestroyException((std.exception*)self);
    }

    /// <summary>
    /// Copy-assign: takes the registration pointer from the first word of _Src and stores it into
    /// self through SetTokenRegistration, which also counts the new reference.
    /// </summary>
    [SpecialName]
    internal static Concurrency.cancellation_token_registration* AssignTokenRegistration(Concurrency.cancellation_token_registration* self, Concurrency.cancellation_token_registration* _Src)
    {
        SetTokenRegistration(self, (Concurrency.details._CancellationTokenRegistration*)(*(long*)_Src));
        return self;
    }

    /// <summary>
    /// The slot is one 64-bit word holding the registration pointer. A non-null pointer gets
    /// AddRefCounter before it is stored, so the slot owns one reference of its own. Null is stored
    /// as 0 and nothing is counted. The value the slot held before is overwritten without a
    /// release.
    /// </summary>
    internal static void SetTokenRegistration(Concurrency.cancellation_token_registration* self, Concurrency.details._CancellationTokenRegistration* _PRegistration)
    {
        if (_PRegistration != null)
        {
            AddRefCounter((Concurrency.details._RefCounter*)_PRegistration);
        }
        *(long*)self = (long)_PRegistration;
    }

    /// <summary>
    /// Copies the state pointer out of _Src's first word; SetTokenState adds the reference, so the
    /// source and self both hold a count.
    /// </summary>
    [SpecialName]
    internal static Concurrency.cancellation_token* AssignCancellationToken(Concurrency.cancellation_token* self, Concurrency.cancellation_token* _Src)
    {
        SetTokenState(self, (Concurrency.details._CancellationTokenState*)(*(long*)_Src));
        return self;
    }

    /// <summary>
    /// Reset is just a release; afterwards the token slot holds 0.
    /// </summary>
    internal static void ResetCancellationToken(Concurrency.cancellation_token* self)
    {
        ReleaseCancellationToken(self);
    }

    /// <summary>
    /// Drops this slot's reference, if it has one, and then zeroes the slot. Because the slot is
    /// zeroed, a second call sees 0 and releases nothing.
    /// </summary>
    internal static void ReleaseCancellationToken(Concurrency.cancellation_token* self)
    {
        if (*(long*)self != 0L)
        {
            ReleaseRefCounter((Concurrency.details._RefCounter*)(*(long*)self));
        }
        *(long*)self = 0L;
    }

    /// <summary>
    /// Same add-then-store rule as SetTokenRegistration, applied to a cancellation token's state
    /// pointer.
    /// </summary>
    internal static void SetTokenState(Concurrency.cancellation_token* self, Concurrency.details._CancellationTokenState* _Impl)
    {
        if (_Impl != null)
        {
            AddRefCounter((Concurrency.details._RefCounter*)_Impl);
        }
        *(long*)self = (long)_Impl;
    }

    /// <summary>
    /// Source copy-assign. It works on the first word of _Src in the same way as
    /// AssignCancellationToken.
    /// </summary>
    [SpecialName]
    internal static Concurrency.cancellation_token_source* AssignTokenSource(Concurrency.cancellation_token_source* self, Concurrency.cancellation_token_source* _Src)
    {
        SetSourceState(self, (Concurrency.details._CancellationTokenState*)(*(long*)_Src));
        return self;
    }

    /// <summary>
    /// Releases the source's reference when the slot is non-zero. Unlike ReleaseCancellationToken,
    /// it leaves the slot holding its old value.
    /// </summary>
    internal static void ReleaseTokenSource(Concurrency.cancellation_token_source* self)
    {
        if (*(long*)self != 0L)
        {
            ReleaseRefCounter((Concurrency.details._RefCounter*)(*(long*)self));
        }
    }

    /// <summary>
    /// Counts a non-null _Impl before storing it; null is stored as 0. Both AssignTokenSourceHolder
    /// and AssignTokenSourceWrapper reach this method through AssignTokenSource.
    /// </summary>
    internal static void SetSourceState(Concurrency.cancellation_token_source* self, Concurrency.details._CancellationTokenState* _Impl)
    {
        if (_Impl != null)
        {
            AddRefCounter((Concurrency.details._RefCounter*)_Impl);
        }
        *(long*)self = (long)_Impl;
    }

    internal static void ReleaseSchedulerPointer(Concurrency.scheduler_ptr* self)
    {
        DestroyAiq((std.aiq*)self);
    }

    internal static void ReleaseRefCountBase(std.aiw* self)
    {
        DestroyAki((std.aki*)self);
    }

    internal static void ReleaseContextCallback(Concurrency.details._ContextCallback* self)
    {
        DestroyContextCallback(self);
    }

    /// <summary>
    /// Hands the pointer held in _Src's first word to InvokeContextCallback, which does the
    /// assignment; self is then returned for chaining.
    /// </summary>
    [SpecialName]
    internal static Concurrency.details._ContextCallback* AssignContextCallback(Concurrency.details._ContextCallback* self, Concurrency.details._ContextCallback* _Src)
    {
        InvokeContextCallback(self, (void*)(*(long*)_Src));
        return self;
    }

    internal static void ReleaseContinuationContext(Concurrency.task_continuation_context* self)
    {
        ReleaseContextCallback((Concurrency.details._ContextCallback*)self);
    }

    /// <summary>
    /// The task handle is laid out with the task base at its start, so assignment is delegated to
    /// AssignTaskBase, which moves the contents through MoveAka.
    /// </summary>
    [SpecialName]
    internal static Concurrency.ajk* AssignTaskHandle(Concurrency.ajk* self, Concurrency.ajk* _Other)
    {
        AssignTaskBase((Concurrency.ajl*)self, (Concurrency.ajl*)_Other);
        return self;
    }

    internal static void ReleaseTaskBase(Concurrency.ajl* self)
    {
        DestroyAka((std.aka*)self);
    }

    internal static void ReleaseTaskCompletion(Concurrency.ajm* self)
    {
        DestroyAkb((std.akb*)self);
    }

    [SpecialName]
    internal static Concurrency.ajj* AssignTaskCompletion(Concurrency.ajj* self, Concurrency.ajj* other)
    {
        AssignTaskCompletionBase((Concurrency.ajm*)self, (Concurrency.ajm*)other);
        return self;
    }

    /// <summary>
    /// Moves other's contents into self through MoveAkb. Since this is a move, other's state after
    /// the call is whatever MoveAkb leaves behind.
    /// </summary>
    [SpecialName]
    internal static Concurrency.ajm* AssignTaskCompletionBase(Concurrency.ajm* self, Concurrency.ajm* other)
    {
        MoveAkb((std.akb*)self, (std.akb*)other);
        return self;
    }

    internal static void ReleaseFutureError(std.future_error* self)
    {
        DestroyLogicError((std.logic_error*)self);
    }

    [SpecialName]
    internal static std.ajs* AssignPackagedState(std.ajs* self, std.ajs* _Other)
    {
        AssignPromiseStateImpl((std.ajr*)self, (std.ajr*)_Other, false);
        return self;
    }

    /// <summary>
    /// Stores the bool pointer held in *running into self's first word, so self refers to the
    /// caller's flag and does not copy its value.
    /// </summary>
    internal static at.__l2.ajv* InitRunningFlag(at.__l2.ajv* self, bool** running)
    {
        *(long*)self = *(long*)running;
        return self;
    }

    /// <summary>
    /// Only a non-zero stored pointer is passed to DestroyPromiseStateImpl; the slot itself is not
    /// cleared.
    /// </summary>
    internal static void ReleasePromiseState(std.ajr* self)
    {
        if (*(long*)self != 0L)
        {
            DestroyPromiseStateImpl(*(long*)self);
        }
    }

    [SpecialName]
    internal static Concurrency.ajl* AssignTaskBase(Concurrency.ajl* self, Concurrency.ajl* _Other)
    {
        MoveAka((std.aka*)self, (std.aka*)_Other);
        return self;
    }

    [SpecialName]
    internal static Concurrency.details.bh.__l2.TokenSlot* AssignSchedulerNode(Concurrency.details.bh.__l2.TokenSlot* self, Concurrency.details.bh.__l2.TokenSlot* other)
    {
        MoveAiz((std.aiz*)self, (std.aiz*)other);
        return self;
    }

    /// <summary>
    /// Assignment for a type with no state: nothing is copied and self comes back unchanged.
    /// AssignEmptyTypeA to AssignEmptyTypeE below behave the same way.
    /// </summary>
    [SpecialName]
    internal static std.akz* AssignEmptyValue(std.akz* self, std.akz* other)
    {
        return self;
    }

    [SpecialName]
    internal static Concurrency.details.be.__l5.PendingLink* AssignTokenSourceHolder(Concurrency.details.be.__l5.PendingLink* self, Concurrency.details.be.__l5.PendingLink* other)
    {
        AssignTokenSource((Concurrency.cancellation_token_source*)self, (Concurrency.cancellation_token_source*)other);
        return self;
    }

    [SpecialName]
    internal static Concurrency.av.__l2.aiv* AssignTokenSourceWrapper(Concurrency.av.__l2.aiv* self, Concurrency.av.__l2.aiv* other)
    {
        AssignTokenSource((Concurrency.cancellation_token_source*)self, (Concurrency.cancellation_token_source*)other);
        return self;
    }

    /// <summary>
    /// Plain word copy: the pointer in other is duplicated into self, with no reference counting
    /// and no ownership transfer.
    /// </summary>
    [SpecialName]
    internal static Concurrency.details.bb.__l34.ChoreLink* AssignPointerValue(Concurrency.details.bb.__l34.ChoreLink* self, Concurrency.details.bb.__l34.ChoreLink* other)
    {
        *(long*)self = *(long*)other;
        return self;
    }

    [SpecialName]
    internal static Concurrency.details.bj.__l5.RecordSlot* AssignPointerHolder(Concurrency.details.bj.__l5.RecordSlot* self, Concurrency.details.bj.__l5.RecordSlot* other)
    {
        *(long*)self = *(long*)other;
        return self;
    }

    /// <summary>
    /// Both shared-state wrappers assign by treating their operands as std.aiw and calling
    /// AssignAiw.
    /// </summary>
    [SpecialName]
    internal static Concurrency.details.bf.__l2.FrameHeader* AssignSharedState(Concurrency.details.bf.__l2.FrameHeader* self, Concurrency.details.bf.__l2.FrameHeader* other)
    {
        AssignAiw((std.aiw*)self, (std.aiw*)other);
        return self;
    }

    [SpecialName]
    internal static Concurrency.details.bg.__l2.BlockHeader* AssignSharedStateAlt(Concurrency.details.bg.__l2.BlockHeader* self, Concurrency.details.bg.__l2.BlockHeader* other)
    {
        AssignAiw((std.aiw*)self, (std.aiw*)other);
        return self;
    }

    internal static void* PlacementAllocate(ulong size, void* _Where, h.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Builds the function object in place at self by running the callable constructor on the same
    /// address, which in turn passes first and second to AssignApe.
    /// </summary>
    internal static std.aoi* ConstructFunctionA(std.aoi* self, std.apa* first, std.apb* second)
    {
        ConstructCallableA((std.aok*)self, first, second);
        return self;
    }

    internal static std.aon* ConstructFunctionB(std.aon* self, std.apc* first, std.apd* second)
    {
        ConstructCallableB((std.aop*)self, first, second);
        return self;
    }

    internal static std.aok* ConstructCallableA(std.aok* self, std.apa* first, std.apb* second)
    {
        AssignApe((std.ape*)self, first, second);
        return self;
    }

    internal static std.aop* ConstructCallableB(std.aop* self, std.apc* first, std.apd* second)
    {
        AssignApl((std.apl*)self, first, second);
        return self;
    }

    internal static std.api* ConstructHandlerA(std.api* self, std.apa* first, std.apb* second)
    {
        AssignApe((std.ape*)self, first, second);
        return self;
    }

    internal static std.app* ConstructHandlerB(std.app* self, std.apc* first, std.apd* second)
    {
        AssignApl((std.apl*)self, first, second);
        return self;
    }

    [SpecialName]
    internal static std.aot* AssignEmptyTypeA(std.aot* self, std.aot* other)
    {
        return self;
    }

    [SpecialName]
    internal static std.apj* AssignEmptyTypeB(std.apj* self, std.apj* other)
    {
        return self;
    }

    [SpecialName]
    internal static std.apg* AssignEmptyTypeC(std.apg* self, std.apg* other)
    {
        return self;
    }

    [SpecialName]
    internal static std.apq* AssignEmptyTypeD(std.apq* self, std.apq* other)
    {
        return self;
    }

    [SpecialName]
    internal static std.apn* AssignEmptyTypeE(std.apn* self, std.apn* other)
    {
        return self;
    }

    /// <summary>
    /// Runs the destructor first. When bit 0 of flags is set, it then frees 40 bytes at self; flags
    /// 0 destroys without freeing and flags 1 destroys and frees. self is returned in either case,
    /// so after a free the value is only an address and must not be dereferenced.
    /// </summary>
    internal static void* DestroyAndFreeA(std.aoc* self, uint flags)
    {
        DestroyAoc(self);
        if ((flags & 1U) != 0U)
        {
            delete(self, 40UL);
        }
        return self;
    }

    internal static void* DestroyAndFreeB(std.aoj* self, uint flags)
    {
        DestroyAoj(self);
        if ((flags & 1U) != 0U)
        {
            delete(self, 40UL);
        }
        return self;
    }

    internal static void* DestroyAndFreeC(std.aoo* self, uint flags)
    {
        DestroyAoo(self);
        if ((flags & 1U) != 0U)
        {
            delete(self, 40UL);
        }
        return self;
    }

    internal static void* PlacementAllocate(ulong size, void* _Where, ab.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Converts a JSON array of strings into a List&lt;string&gt;. GetArrayLength throws if elem is
    /// not an array. For an empty array the result is an empty list, never null.
    /// </summary>
    internal static List<string> ReadStringList(System.Text.Json.JsonElement elem)
    {
        List<string> items = null;
        items = new List<string>(0);
        List<string> result;
        if (elem.GetArrayLength() > 0)
        {
            foreach (System.Text.Json.JsonElement item in elem.EnumerateArray())
            {
                // GetString returns null for a JSON null, so the list can contain null entries;
                // any other non-string element throws.
                items.Add(item.GetString());
            }
        }
        result = items;
        return result;
    }

    /// <summary>
    /// Builds one CameraProfile per array element from its width, height, fps and flags properties.
    /// GetProperty throws KeyNotFoundException when a property is missing, and GetInt32 throws when
    /// the value is not an Int32, so one bad element aborts the whole read.
    /// </summary>
    internal static List<SelmeVik.CameraProfile> ReadCameraProfiles(System.Text.Json.JsonElement elem)
    {
        SelmeVik.CameraProfile p = null;
        List<SelmeVik.CameraProfile> items = null;
        p = null;
        items = new List<SelmeVik.CameraProfile>(0);
        List<SelmeVik.CameraProfile> result;
        if (elem.GetArrayLength() > 0)
        {
            foreach (System.Text.Json.JsonElement item in elem.EnumerateArray())
            {
                // A new object on each pass, so every list entry is a separate profile and entries
                // do not alias one another.
                p = new SelmeVik.CameraProfile();
                p.Width = item.GetProperty("width").GetInt32();
                p.Height = item.GetProperty("height").GetInt32();
                p.Fps = item.GetProperty("fps").GetInt32();
                int num = item.GetProperty("flags").GetInt32();
                SelmeVik.CameraFlags flags;
                // Only the value 1 maps to Foveated. Every other value, including 0, 2 or 3,
                // becomes None.
                if (num == 1)
                {
                    flags = SelmeVik.CameraFlags.Foveated;
                }
                else
                {
                    flags = SelmeVik.CameraFlags.None;
                }
                p.Flags = flags;
                items.Add(p);
            }
        }
        result = items;
        return result;
    }

    internal static void* PlacementAllocate(ulong size, void* _Where, d.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static void RethrowFormatError(fmt.v10.format_error* self)
    {
        DestroyRuntimeError((std.runtime_error*)self);
    }

    /// <summary>
    /// The vector's first word holds the base address of its elements, and each element is 248
    /// bytes, so for _Pos 2 the result is base + 496. _Pos is not compared with the element count,
    /// so callers must keep it in range.
    /// </summary>
    internal static elletor.devcom.client.dc.DeviceDesc* GetDeviceDescAt(std.asc* self, ulong _Pos)
    {
        std.asr* values = (std.asr*)self;
        return (elletor.devcom.client.dc.DeviceDesc*)(*(long*)values + (long)(_Pos * 248UL));
    }

    internal static void AppendDeviceDesc(std.asc* self, elletor.devcom.client.dc.DeviceDesc* _Val)
    {
        PushBackDeviceDesc(self, _Val);
    }

    internal static void ClearDeviceDescs(std.asc* self)
    {
        DestroyDeviceDescVector(self);
    }

    internal static std.asg* GetDeviceDescStorage(std.asc* self)
    {
        return GetDeviceDescAllocator((std.ash*)self);
    }

    /// <summary>
    /// The byte size is _Count times 248. It must match the size the block was allocated with by
    /// AllocateDeviceDescs.
    /// </summary>
    internal static void FreeDeviceDescBuffer(std.asg* self, elletor.devcom.client.dc.DeviceDesc* _Ptr, ulong _Count)
    {
        FreeSized(_Ptr, _Count * 248);
    }

    internal static std.asg* GetDeviceDescAllocator(std.ash* self)
    {
        return (std.asg*)self;
    }

    /// <summary>
    /// Builds an empty descriptor vector. The allocator part has no state, so only the value part
    /// is set up, by InitDeviceDescValue.
    /// </summary>
    internal static std.ash* InitEmptyDeviceDescVector(std.ash* self, std._Zero_then_variadic_args_t tag)
    {
        ReturnAllocatorRef((std.asg*)self);
        InitDeviceDescValue((std.asr*)self);
        return self;
    }

    internal static std.asg* ReturnAllocatorRef(std.asg* self)
    {
        return self;
    }

    internal static elletor.devcom.client.dc.DeviceDesc* ReturnDeviceDesc(elletor.devcom.client.dc.DeviceDesc* _Arg)
    {
        return _Arg;
    }

    internal static elletor.devcom.client.dc.DeviceDesc* ReturnDeviceDescPtr(elletor.devcom.client.dc.DeviceDesc* _Ptr)
    {
        return _Ptr;
    }

    internal static void DestroyDeviceDesc(std.asg* allocator, elletor.devcom.client.dc.DeviceDesc* _Ptr)
    {
        DestroyDeviceDescAt(_Ptr);
    }

    internal static void NoOpDeviceDescRange(std.asc* self, elletor.devcom.client.dc.DeviceDesc* first, elletor.devcom.client.dc.DeviceDesc* last)
    {
    }

    /// <summary>
    /// Grows capacity by half, held between the requested size and the maximum. The test num &gt;
    /// max - num/2 is written this way so that num + num/2 is never computed when it could pass the
    /// maximum. Example: capacity 10 gives 15, so _Newsize 12 returns 15 and _Newsize 20 returns
    /// 20. When the capacity is already near the maximum, the maximum itself is returned.
    /// </summary>
    internal static ulong ComputeDeviceDescGrowth(std.asc* self, ulong _Newsize)
    {
        ulong result;
        ulong num = GetDeviceDescCapacity(self);
        ulong num2 = GetDeviceDescMaxCount(self);
        if (num > num2 - num / 2)
        {
            result = num2;
        }
        else
        {
            ulong num3 = num + num / 2;
            if (num3 < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = num3;
            }
        }
        return result;
    }

    /// <summary>
    /// ByteSizeForDeviceDescs checks the count against the upper bound before the size reaches
    /// AllocateSized.
    /// </summary>
    internal static elletor.devcom.client.dc.DeviceDesc* AllocateDeviceDescs(std.asg* self, ulong _Count)
    {
        return (elletor.devcom.client.dc.DeviceDesc*)AllocateSized(ByteSizeForDeviceDescs(_Count));
    }

    internal static std.asg* GetDeviceDescStorageAlt(std.asc* self)
    {
        return GetDeviceDescAllocatorAlt((std.ash*)self);
    }

    /// <summary>
    /// Largest element count: this value times 248 still fits in a ulong, so ByteSizeForDeviceDescs
    /// cannot overflow.
    /// </summary>
    internal static ulong GetDeviceDescMaxSize(std.asg* allocator)
    {
        return 74382032555280450;
    }

    internal static std.asg* GetDeviceDescAllocatorAlt(std.ash* self)
    {
        return (std.asg*)self;
    }

    internal static void ConstructDeviceDescAt(std.asg* allocator, elletor.devcom.client.dc.DeviceDesc* _Ptr, elletor.devcom.client.dc.DeviceDesc* source)
    {
        if (IsConstantEvaluated())
        {
            EmplaceDeviceDesc(_Ptr, ReturnDeviceDesc(source));
            return;
        }
        CopyConstructDeviceDesc((elletor.devcom.client.dc.DeviceDesc*)@new(248UL, ReturnDeviceDescVoidPtr(_Ptr)), ReturnDeviceDesc(source));
    }

    internal static elletor.devcom.client.dc.DeviceDesc* DerefDeviceDescIterator(elletor.devcom.client.dc.DeviceDesc** _It)
    {
        return (elletor.devcom.client.dc.DeviceDesc*)(*(long*)_It);
    }

    /// <summary>
    /// Destroys in place: flags 0 runs DestroyDeviceDescMembers and does not free the slot, which
    /// belongs to the vector's buffer.
    /// </summary>
    internal static void DestroyDeviceDescAt(elletor.devcom.client.dc.DeviceDesc* _Location)
    {
        FreeDeviceDescs(_Location, 0U);
    }

    /// <summary>
    /// Throws through ThrowBadArrayNewLength when the count is above the bound; otherwise the
    /// result is count times 248, for example 4 gives 992.
    /// </summary>
    internal static ulong ByteSizeForDeviceDescs(ulong _Count)
    {
        ulong result;
        if (_Count > 74382032555280450UL)
        {
            ThrowBadArrayNewLength();
        }
        result = _Count * 248UL;
        return result;
    }

    /// <summary>
    /// Bit 0 of flags chooses destroy-and-free (248 bytes) over destroy-only; self is returned in
    /// both cases.
    /// </summary>
    internal static void* FreeDeviceDescs(elletor.devcom.client.dc.DeviceDesc* self, uint flags)
    {
        DestroyDeviceDescMembers(self);
        if ((flags & 1U) != 0U)
        {
            delete(self, 248UL);
            return self;
        }
        return self;
    }

    internal static std.asg* AssignDeviceDescAllocator(std.asg* self, std.asg* _Al)
    {
        return self;
    }

    [SpecialName]
    internal static std.asg* AssignDeviceDescAllocatorBase(std.asg* self, std.asg* other)
    {
        return self;
    }

    internal static elletor.devcom.client.dc.DeviceDesc* EmplaceDeviceDesc(elletor.devcom.client.dc.DeviceDesc* _Location, elletor.devcom.client.dc.DeviceDesc* source)
    {
        return CopyConstructDeviceDesc((elletor.devcom.client.dc.DeviceDesc*)@new(248UL, ReturnDeviceDescVoidPtr(_Location)), ReturnDeviceDesc(source));
    }

    internal static void* ReturnDeviceDescVoidPtr(elletor.devcom.client.dc.DeviceDesc* _It)
    {
        return _It;
    }

    internal static elletor.devcom.client.dc.DeviceDesc* ReturnDeviceDescArg(elletor.devcom.client.dc.DeviceDesc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Ignores the allocator argument apart from passing it through ReturnAllocatorAlt, then
    /// initialises the vector's value part to empty.
    /// </summary>
    internal static std.ash* InitSingleDeviceDescVector(std.ash* self, std._One_then_variadic_args_t tag, std.asg* _Val1)
    {
        ReturnAllocatorAlt(_Val1);
        InitDeviceDescValue((std.asr*)self);
        return self;
    }

    /// <summary>
    /// Destroys the vector that self points to only when the pointer is non-zero; the holder slot
    /// itself is not cleared.
    /// </summary>
    internal static void ReleaseDeviceDescHolder(std.atr* self)
    {
        if (*(long*)self != 0L)
        {
            DestroyDeviceDescVector((std.asc*)(*(long*)self));
        }
    }

    /// <summary>
    /// Refuses capacities above GetDeviceDescMaxCount with ThrowVectorTooLong before anything is
    /// reallocated, so on that error the vector is left unchanged.
    /// </summary>
    internal static void ReserveDeviceDescs(std.asc* self, ulong _Newcapacity)
    {
        if (_Newcapacity > GetDeviceDescMaxCount(self))
        {
            ThrowVectorTooLong();
        }
        ReallocateDeviceDescs(self, _Newcapacity);
    }

    internal static elletor.devcom.client.dc.DeviceDesc* ReturnDeviceDescAlt(elletor.devcom.client.dc.DeviceDesc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Move variant of ConstructDeviceDescAt: it builds through MoveConstructDeviceDesc, so source
    /// may lose its contents.
    /// </summary>
    internal static void ConstructDeviceDescAtAlt(std.asg* allocator, elletor.devcom.client.dc.DeviceDesc* _Ptr, elletor.devcom.client.dc.DeviceDesc* source)
    {
        if (IsConstantEvaluated())
        {
            EmplaceDeviceDescAlt(_Ptr, ReturnDeviceDescAlt(source));
            return;
        }
        MoveConstructDeviceDesc((elletor.devcom.client.dc.DeviceDesc*)@new(248UL, ReturnDeviceDescVoidPtr(_Ptr)), ReturnDeviceDescAlt(source));
    }

    internal static std.asg* ReturnAllocatorAlt(std.asg* _Arg)
    {
        return _Arg;
    }

    internal static elletor.devcom.client.dc.DeviceDesc** ReturnDeviceDescIteratorRef(elletor.devcom.client.dc.DeviceDesc** _Arg)
    {
        return _Arg;
    }

    internal static elletor.devcom.client.dc.DeviceDesc* DerefDeviceDescIteratorAlt(elletor.devcom.client.dc.DeviceDesc** _It)
    {
        return (elletor.devcom.client.dc.DeviceDesc*)(*(long*)_It);
    }

    internal static elletor.devcom.client.dc.DeviceDesc* DerefDeviceDescSeek(elletor.devcom.client.dc.DeviceDesc** _Se)
    {
        return (elletor.devcom.client.dc.DeviceDesc*)(*(long*)_Se);
    }

    internal static elletor.devcom.client.dc.DeviceDesc* EmplaceDeviceDescAlt(elletor.devcom.client.dc.DeviceDesc* _Location, elletor.devcom.client.dc.DeviceDesc* source)
    {
        return MoveConstructDeviceDesc((elletor.devcom.client.dc.DeviceDesc*)@new(248UL, ReturnDeviceDescVoidPtr(_Location)), ReturnDeviceDescAlt(source));
    }

    internal static elletor.devcom.client.dc.DeviceDesc** ReturnDeviceDescIteratorPtr(elletor.devcom.client.dc.DeviceDesc** _Arg)
    {
        return _Arg;
    }

    internal static std.asg* ReturnAllocatorArg(std.asg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps in a new pointer and gives back the old one. If *_Val is A and *_New_val is B, then
    /// *_Val becomes B and A is returned; _New_val is left untouched.
    /// </summary>
    internal static elletor.devcom.client.dc.DeviceDesc* ExchangeDeviceDesc(elletor.devcom.client.dc.DeviceDesc** _Val, void** _New_val)
    {
        elletor.devcom.client.dc.DeviceDesc* result;
        elletor.devcom.client.dc.DeviceDesc* num = (elletor.devcom.client.dc.DeviceDesc*)(*(long*)_Val);
        *(long*)_Val = *(long*)_New_val;
        result = num;
        return result;
    }

    /// <summary>
    /// Reads the three iterator words and passes them to InitDeviceDescValue as begin, last and
    /// end, which lets a vector take over an existing buffer.
    /// </summary>
    internal static std.ash* InitDeviceDescRange(std.ash* self, std._One_then_variadic_args_t tag, std.asg* _Val1, elletor.devcom.client.dc.DeviceDesc** first, elletor.devcom.client.dc.DeviceDesc** last, elletor.devcom.client.dc.DeviceDesc** end)
    {
        ReturnAllocatorAlt(_Val1);
        long val = *(long*)ReturnDeviceDescIteratorArg(end);
        long num = *(long*)ReturnDeviceDescIteratorArg(last);
        long num2 = *(long*)ReturnDeviceDescIteratorArg(first);
        InitDeviceDescValue((std.asr*)self, num2, num, val);
        return self;
    }

    internal static elletor.devcom.client.dc.DeviceDesc* ReturnDeviceDescSelf(elletor.devcom.client.dc.DeviceDesc* _Arg)
    {
        return _Arg;
    }

    internal static void ConstructDeviceDescAtThird(std.asg* allocator, elletor.devcom.client.dc.DeviceDesc* _Ptr, elletor.devcom.client.dc.DeviceDesc* source)
    {
        if (IsConstantEvaluated())
        {
            EmplaceDeviceDescThird(_Ptr, ReturnDeviceDescSelf(source));
            return;
        }
        CopyConstructDeviceDesc((elletor.devcom.client.dc.DeviceDesc*)@new(248UL, ReturnDeviceDescVoidPtr(_Ptr)), ReturnDeviceDescSelf(source));
    }

    internal static elletor.devcom.client.dc.DeviceDesc** ReturnDeviceDescIteratorArg(elletor.devcom.client.dc.DeviceDesc** _Arg)
    {
        return _Arg;
    }

    internal static elletor.devcom.client.dc.DeviceDesc* EmplaceDeviceDescThird(elletor.devcom.client.dc.DeviceDesc* _Location, elletor.devcom.client.dc.DeviceDesc* source)
    {
        return CopyConstructDeviceDesc((elletor.devcom.client.dc.DeviceDesc*)@new(248UL, ReturnDeviceDescVoidPtr(_Location)), ReturnDeviceDescSelf(source));
    }

    internal static void* PlacementAllocate(ulong size, void* _Where, j.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static void* PlacementAllocate(ulong size, void* _Where, ag.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// _dsign returns non-zero for a set sign bit, so this gives true for negative values,
    /// including -0.0, and false for +0.0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool signbit(double _X)
    {
        int num = _dsign(_X);
        bool result;
        if (num != 0)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        result = num != 0;
        return result;
    }

    internal static long GetLongMinValue()
    {
        return -9223372036854775808L;
    }

    /// <summary>
    /// This iterator base type tracks no container, so the lookup always returns null.
    /// </summary>
    internal static std._Container_base0* ReturnNullContainerBase(std._Iterator_base0* self)
    {
        return null;
    }

    internal static void NoOpRefCountBase(std._Ref_count_base* self)
    {
    }

    /// <summary>
    /// Reports no deleter for any type_info by always returning null.
    /// </summary>
    internal static void* ReturnNullTypeInfo(std._Ref_count_base* self, type_info* type)
    {
        return null;
    }

    /// <summary>
    /// Returns how many UTF-16 characters _count bytes need, plus one for a terminator. The count
    /// must fit in an int, because MultiByteToWideChar takes an int length.
    /// </summary>
    internal static ulong GetWideCharCount(sbyte* _str, ulong _count)
    {
        if (_count > 2147483647)
        {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
        // With a null output buffer and size 0, MultiByteToWideChar converts nothing and only
        // returns the number of characters the conversion needs.
        ulong num = (ulong)MultiByteToWideChar(3U, 0U, _str, (int)_count, null, 0);
        // A result of 0 for non-empty input means the conversion failed. For _count 0, a result of
        // 0 is accepted and the method returns 1.
        if (num == 0UL && _count != 0UL)
        {
            throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        }
        // The extra character is room for the terminator: if the call reports 5 characters, the
        // method returns 6.
        num += 1UL;
        return num;
    }

    internal static void ReleaseStringBase(std.awm* self)
    {
        TidyStringVector(self);
    }

    internal static void CopyStringBuffer(std.ez.__l2.iu* self, sbyte* _New_ptr, sbyte* _Old_ptr, ulong _Old_size)
    {
        // Copies _Old_size + 1 characters so that the terminator moves too; an old size of 5
        // copies 6 bytes.
        CopyChars(_New_ptr, _Old_ptr, _Old_size + 1UL);
    }

    internal static std.NativeCharBuffer* AppendCharToString(std.NativeCharBuffer* self, sbyte _Ch)
    {
        PushBackChar(self, _Ch);
        return self;
    }

    /// <summary>
    /// Returns whatever AssignCStringToString returns for self and _Ptr; no other work is done
    /// here.
    /// </summary>
    internal static std.NativeCharBuffer* AppendCStringToString(std.NativeCharBuffer* self, sbyte* _Ptr)
    {
        return AssignCStringToString(self, _Ptr);
    }

    internal static int GetNegativeOne()
    {
        return -1;
    }

    internal static char* GetCharBuffer(msclr.interop.details.qb* self)
    {
        return (char*)(*(long*)self);
    }

    internal static void ReleaseCharBuffer(msclr.interop.details.qb* self)
    {
        ReleaseBlock((void*)(*(long*)self));
    }

    /// <summary>
    /// Allocates room for _size two-byte characters and stores the address in self's first word.
    /// Example: 10 characters request 20 bytes.
    /// </summary>
    internal static msclr.interop.details.qb* AllocateCharBuffer(msclr.interop.details.qb* self, ulong _size)
    {
        ulong size = _size;
        ulong size2;
        // Doubling is done only while it cannot overflow. Above long.MaxValue the request becomes
        // ulong.MaxValue, so the size does not wrap around to a small number.
        if (size <= 9223372036854775807UL)
        {
            size2 = size * 2;
        }
        else
        {
            size2 = 18446744073709551615UL;
        }
        char* ptr = (char*)AllocateRaw(size2);
        *(long*)self = (long)ptr;
        return self;
    }

    internal static void ReleaseJsonBase(nlohmann.json_abi_v3_11_3.detail.aws* self)
    {
        ReleaseStringVectorBase((std.NativeSpan16*)self);
    }

    internal static std.aww* GetStringAllocator(std.awm* self)
    {
        return ReturnStringAllocator((std.axi*)self);
    }

    internal static std.aww* GetStringAllocatorAlt(std.awm* self)
    {
        return ReturnStringAllocatorAlt((std.axi*)self);
    }

    /// <summary>
    /// Builds an iterator in dest from the buffer pointer in self's first word, tied to self as its
    /// container, and returns dest.
    /// </summary>
    internal static std.awx* ReadStringVector(std.awm* self, std.awx* dest)
    {
        std.awv* ptr = (std.awv*)self;
        std.awx* result = dest;
        long num = *(long*)ptr;
        std.awv* ptr2 = IdentityVectorPointer(ptr);
        InitStringVectorFromPointer(result, (std.NativeCharBuffer*)num, (std._Container_base0*)ptr2);
        return result;
    }

    internal static std.aww* AssignStringAllocator(std.aww* self, std.aww* _Al)
    {
        return self;
    }

    internal static void ReleaseStringVectorBase(std.NativeSpan16* self)
    {
        TidySpan((std.axc*)self);
    }

    /// <summary>
    /// Clears self first and then takes over _Right's span contents, so whatever self held before
    /// does not survive the assignment.
    /// </summary>
    internal static std.NativeSpan16* AssignStringVector(std.NativeSpan16* self, std.NativeSpan16* _Right)
    {
        ClearSpan((std.axc*)self);
        TakeSpanContents((std.axc*)self, (std.axc*)IdentityContainerPointer(_Right));
        return self;
    }

    /// <summary>
    /// Largest element count for this allocator: the value times 4 still fits in a ulong.
    /// </summary>
    internal static ulong GetMaxUIntCount(std.pt* allocator)
    {
        return 4611686018427387903;
    }

    /// <summary>
    /// Frees _Count four-byte elements, for example 8 elements gives 32 bytes.
    /// </summary>
    internal static void FreeUIntBuffer(std.pt* self, uint* _Ptr, ulong _Count)
    {
        FreeSized(_Ptr, _Count * 4);
    }

    /// <summary>
    /// Stores the character pointer in self's first word and then registers _Pstring as the owning
    /// container.
    /// </summary>
    internal static std.iw* InitStringFromPointer(std.iw* self, sbyte* _Parg, std._Container_base0* _Pstring)
    {
        *(long*)self = (long)_Parg;
        AdoptContainer((std._Iterator_base0*)self, _Pstring);
        return self;
    }

    /// <summary>
    /// Measures the null-terminated string with StringLength, converts the length through
    /// ConvertLength, and assigns that many characters.
    /// </summary>
    internal static std.NativeCharBuffer* AssignCStringToString(std.NativeCharBuffer* self, sbyte* _Ptr)
    {
        return AssignCharsToString(self, _Ptr, ConvertLength(StringLength(_Ptr)));
    }

    /// <summary>
    /// Casting through byte maps a negative sbyte into 0 to 255, so -1 becomes 255.
    /// </summary>
    internal static int ReadByteAsInt(sbyte* _Ch)
    {
        return (byte)(*_Ch);
    }

    /// <summary>
    /// Keeps only the low 8 bits: 255 becomes -1 and 300 becomes 44.
    /// </summary>
    internal static sbyte ReadIntAsByte(int* _Meta)
    {
        return (sbyte)(*_Meta);
    }

    [SpecialName]
    internal static std.aww* AssignStringAllocatorAlt(std.aww* self, std.aww* other)
    {
        return self;
    }

    /// <summary>
    /// Destroys the pointed-to object only when the stored pointer is non-zero; the slot keeps its
    /// value.
    /// </summary>
    internal static void ReleaseCountedHandle(std.axd* self)
    {
        if (*(long*)self != 0L)
        {
            DestroyAwr((std.awr*)(*(long*)self));
        }
    }

    /// <summary>
    /// Two handles are equal when their first words hold the same address; the objects they point
    /// to are not compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSameSharedPointer(std.axe* self, std.axe* _Right)
    {
        NoOpAssign(self, _Right);
        int result;
        if (*(long*)self == *(long*)_Right)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        bool result2 = result != 0;
        return result2;
    }

    /// <summary>
    /// Adds 1 to the 64-bit value in self's first word and returns self for chaining.
    /// </summary>
    internal static std.axe* IncrementSharedCount(std.axe* self)
    {
        *(long*)self += 1L;
        return self;
    }

    /// <summary>
    /// Exposes the stored address as a byte pointer, with no null check.
    /// </summary>
    internal static byte* GetSharedPointerBytes(std.axe* self)
    {
        return (byte*)(*(long*)self);
    }

    internal static void ReleaseStringHolder(std.axg* self)
    {
        ReleaseStringHolderBase((std.axx*)self);
    }

    /// <summary>
    /// Same layout as InitStringFromPointer: the buffer pointer goes in the first word and then the
    /// vector is registered as the owning container.
    /// </summary>
    internal static std.awx* InitStringVectorFromPointer(std.awx* self, std.NativeCharBuffer* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        AdoptContainer((std._Iterator_base0*)self, _Pvector);
        return self;
    }

    internal static std.aww* ReturnStringAllocator(std.axi* self)
    {
        return (std.aww*)self;
    }

    internal static std.aww* ReturnStringAllocatorAlt(std.axi* self)
    {
        return (std.aww*)self;
    }

    internal static void AssignStringToStringBase(std.awm* self, std.NativeCharBuffer* _Val)
    {
        AssignStringValue(self, _Val);
    }

    /// <summary>
    /// Each element is 32 bytes, so the freed size is _Count times 32; 3 elements frees 96 bytes.
    /// </summary>
    internal static void FreeStringBuffer(std.aww* self, std.NativeCharBuffer* _Ptr, ulong _Count)
    {
        FreeSized(_Ptr, _Count * 32);
    }
}
