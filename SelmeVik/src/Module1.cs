/*
 * Pointer-level helpers that construct, assign, move and release small native value blocks that
 * live in unmanaged memory. Most move_, get_ and cast helpers return their argument unchanged. The
 * real copying happens in the init_val_ptr_from_val and assign_ overloads, which write 1, 4 or 8
 * bytes or hand a NativeCharBuffer to a copy routine. DeviceDllPointer is handled as one 8-byte
 * slot holding a DeviceCommsDllElletor pointer: it is zeroed on init, tested for non-zero, moved
 * through release_dll_pointer and emptied through call_deleter. Paths are placed into 32 bytes at
 * a caller-given address, which ConcatPaths then fills.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Both branches end in the same work: ConcatPaths on 32 bytes from new_has_ptr at _Obj's
	/// address, with a clone of c. The flag only decides whether that goes through
	/// construct_path_at.
	/// </summary>
	internal static unsafe void construct_path_in_place(global::std.filesystem.path* _Obj, global::std.filesystem.path* c)
	{
		if (use_direct_construction())
		{
			global::std.filesystem.path* f = clone_value_to_ref(c);
			construct_path_at(copy_path_to_path(_Obj), f);
			return;
		}
		// The inline branch repeats construct_path_at's body. Any change to how a path is placed
		// must be made in both spots.
		ConcatPaths((global::std.filesystem.path*)new_has_ptr(32UL, voidify_path(copy_path_to_path(_Obj))), clone_value_to_ref(c));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(ResetFlag* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	/// <summary>
	/// Identity: the same pointer comes back and nothing is copied or cleared. The other
	/// move_visitor_to_visitor overloads below behave the same way.
	/// </summary>
	internal static unsafe ResetFlag* move_visitor_to_visitor(ResetFlag* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(ToggleFlag* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe ToggleFlag* move_visitor_to_visitor(ToggleFlag* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(TrailerBlock* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe TrailerBlock* move_visitor_to_visitor(TrailerBlock* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(CounterValue* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe CounterValue* move_visitor_to_visitor(CounterValue* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(RequestOl* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe RequestOl* move_visitor_to_visitor(RequestOl* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(RequestOk* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe RequestOk* move_visitor_to_visitor(RequestOk* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(SliceBlock* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe SliceBlock* move_visitor_to_visitor(SliceBlock* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(BufferSlot* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe BufferSlot* move_visitor_to_visitor(BufferSlot* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(PacketHeader* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe PacketHeader* move_visitor_to_visitor(PacketHeader* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(RequestOg* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe RequestOg* move_visitor_to_visitor(RequestOg* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(RequestOf* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe RequestOf* move_visitor_to_visitor(RequestOf* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(RequestOe* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe RequestOe* move_visitor_to_visitor(RequestOe* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(RequestOd* _Obj, void** _Arg1)
	{
		return copy_visitor_to(_Obj, *_Arg1);
	}
	internal static unsafe RequestOd* move_visitor_to_visitor(RequestOd* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(RequestOa* _Obj, void** _Arg1)
	{
		// RequestOa differs from the overloads above: its target is checked with TryVisitEdge
		// instead of copy_visitor_to.
		return TryVisitEdge(_Obj, *_Arg1);
	}
	internal static unsafe RequestOa* move_visitor_to_visitor(RequestOa* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool copy_visitor_to_visitor(RequestNy* _Obj, void** _Arg1)
	{
		// RequestNy goes through TryVisitNode, the node counterpart of the RequestOa edge check.
		return TryVisitNode(_Obj, *_Arg1);
	}
	internal static unsafe RequestNy* move_visitor_to_visitor(RequestNy* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Returns the pointer unchanged. Neither this nor the two helpers below touch the memory they
	/// are given.
	/// </summary>
	internal static unsafe double* cast_off_twice_ptr_to_ptr(double* _Ptr)
	{
		return _Ptr;
	}
	internal static unsafe double** _Yarn_of_double_pointer_to_pointer(double** _Arg)
	{
		return _Arg;
	}
	internal static unsafe global::std.filesystem.path* copy_path_to_path(global::std.filesystem.path* _Val)
	{
		return _Val;
	}
	/// <summary>
	/// _Location is treated as raw storage. new_has_ptr is asked for 32 bytes there, and the path
	/// built by ConcatPaths from the clone of c is returned.
	/// </summary>
	internal static unsafe global::std.filesystem.path* construct_path_at(global::std.filesystem.path* _Location, global::std.filesystem.path* c)
	{
		return ConcatPaths((global::std.filesystem.path*)new_has_ptr(32UL, voidify_path(_Location)), clone_value_to_ref(c));
	}
	/// <summary>
	/// Plain reinterpret cast that lets path storage be passed to the untyped new_has_ptr.
	/// </summary>
	internal static unsafe void* voidify_path(global::std.filesystem.path* _It)
	{
		return (void*)_It;
	}
	/// <summary>
	/// Returns the element at the given offset from the one the iterator points at.
	/// </summary>
	internal static unsafe sbyte* deref_ptr_to_ptr(sbyte** _It, ulong _Off)
	{
		// _Off counts sbyte* elements, not bytes. On a 64-bit process an offset of 2 reads the
		// pointer 16 bytes past _It.
		return _It[_Off];
	}
	[SpecialName]
	internal static unsafe NativeString* assign_value_ptr_to_ptr(NativeString* c, NativeString* _Other)
	{
		hold_alloc_holder((NativeStringBase*)c);
		alloc_data((NativeStringBase*)c, _Other);
		return c;
	}
	/// <summary>
	/// Placement form: the size and tag are ignored and _Where is returned as is, so no memory is
	/// obtained here.
	/// </summary>
	internal static unsafe void* PlacementAllocate(ulong __unnamed000, void* _Where, ClrPlacementNewTag __unnamed002)
	{
		return _Where;
	}
	/// <summary>
	/// Native progress callback. handle and context are ignored and only the progress integer is
	/// passed to the managed flash_callback.
	/// </summary>
	internal static unsafe void get_flashing_info_state_callback_device_comms_handler(void* handle, int progress, void* context)
	{
		global::DeviceComms.DeviceCommsElletor.flash_callback.Invoke(progress);
		return;
	}
	/// <summary>
	/// Stores the hwid enum value, widened to 64 bits, into the first 8 bytes of the block;
	/// readers of HeaderBlock get that 64-bit value back.
	/// </summary>
	internal static unsafe HeaderBlock* init_val_ptr_from_val(HeaderBlock* c, devcom_hwid_enum* __hwid)
	{
		*((long*)c) = (long)(*__hwid);
		return c;
	}
	/// <summary>
	/// The RangeBlock is viewed as a NativeCharBuffer, and the serial string is copied into it by
	/// copy_val_handler.
	/// </summary>
	internal static unsafe RangeBlock* init_val_ptr_from_val(RangeBlock* c, NativeCharBuffer* __serial_string)
	{
		copy_val_handler((NativeCharBuffer*)c, __serial_string);
		return c;
	}
	/// <summary>
	/// Default form: the buffer is set up by copy_val_only_none with no source string.
	/// </summary>
	internal static unsafe void init_val_ptr_from_val(RangeBlock* c)
	{
		copy_val_only_none((NativeCharBuffer*)c);
		return;
	}
	/// <summary>
	/// Copies exactly one byte from the bool. EnableFlagA therefore holds the bool's raw byte, and
	/// EnableFlagB below does the same.
	/// </summary>
	internal static unsafe EnableFlagA* init_val_ptr_from_val(EnableFlagA* c, bool* __enabled)
	{
		*((byte*)c) = *((byte*)__enabled);
		return c;
	}
	internal static unsafe EnableFlagB* init_val_ptr_from_val(EnableFlagB* c, bool* __enabled)
	{
		*((byte*)c) = *((byte*)__enabled);
		return c;
	}
	/// <summary>
	/// Stores the lens id as a 4-byte int at the start of the block.
	/// </summary>
	internal static unsafe MarkerValue* init_val_ptr_from_val(MarkerValue* c, int* __lens_id)
	{
		*((int*)c) = *__lens_id;
		return c;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool has_value_return(DeviceDllPointer* c)
	{
		return (byte)(((*(long*)c) != 0) ? 1 : 0) != 0;
	}
	internal static unsafe global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor* value_deref_return(DeviceDllPointer* c)
	{
		return (global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor*)(*((long*)c));
	}
	internal static unsafe void reset_and_release_shared_ptr(DeviceDllPointer* c)
	{
		if (((*(long*)c) != 0))
		{
			DeviceDllDeleter* l = inner_buf((DeviceDllPointerPair*)c);
			global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor* f = *((global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor**)c);
			call_deleter(l, f);
		}
		return;
	}
	internal static unsafe DeviceDllDeleter* inner_buf(DeviceDllPointerPair* c)
	{
		return (DeviceDllDeleter*)c;
	}
	internal static unsafe DeviceDllPointer* init_function_template_with_non_template_param_to_type(DeviceDllPointer* c)
	{
		global::std._Zero_then_variadic_args_t f = default;
		copy_function_template_with_non_template_param_to_type_from_type_and_type((DeviceDllPointerPair*)c, f);
		return c;
	}
	internal static unsafe DeviceDllPointer* move_function_template_with_non_template_param_to_type_from_type_and_type(DeviceDllPointer* c, DeviceDllPointer* _Right)
	{
		if (c != move_type_and_type_to_value(_Right))
		{
			value_to_function_template_with_non_template_param_to_type_from_type_and_type(c, release_dll_pointer(_Right));
			move_value_to_ptr_alloc(inner_buf((DeviceDllPointerPair*)_Right));
			inner_buf((DeviceDllPointerPair*)c);
		}
		return c;
	}
	[SpecialName]
	internal static unsafe DoubleValueA* assign_value_value_to_ptr(DoubleValueA* c, DoubleValueA* A_0)
	{
		*((double*)c) = *((double*)A_0);
		return c;
	}
	[SpecialName]
	internal static unsafe DoubleValueB* assign_value_value_to_ptr(DoubleValueB* c, DoubleValueB* A_0)
	{
		*((double*)c) = *((double*)A_0);
		return c;
	}
	internal static unsafe DeviceDllPointerPair* copy_function_template_with_non_template_param_to_type_from_type_and_type(DeviceDllPointerPair* c, global::std._Zero_then_variadic_args_t A_0)
	{
		*((long*)c) = 0L;
		return c;
	}
	/// <summary>
	/// Identity moves: each overload from here to the next section returns its pointer, leaving the
	/// block where it is.
	/// </summary>
	internal static unsafe ResultSlotA* move_value_to(ResultSlotA* _Arg)
	{
		return _Arg;
	}
	internal static unsafe ResultSlotB* move_value_to(ResultSlotB* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EmptyRequestA* move_value_to(EmptyRequestA* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EmptyRequestB* move_value_to(EmptyRequestB* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EmptyRequestC* move_value_to(EmptyRequestC* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EmptyRequestD* move_value_to(EmptyRequestD* _Arg)
	{
		return _Arg;
	}
	internal static unsafe HeaderBlock* move_value_to(HeaderBlock* _Arg)
	{
		return _Arg;
	}
	internal static unsafe CursorSlot* move_value_to(CursorSlot* _Arg)
	{
		return _Arg;
	}
	internal static unsafe RangeBlock* move_value_to(RangeBlock* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EnableFlagA* move_value_to(EnableFlagA* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EnableFlagB* move_value_to(EnableFlagB* _Arg)
	{
		return _Arg;
	}
	internal static unsafe MarkerValue* move_value_to(MarkerValue* _Arg)
	{
		return _Arg;
	}
	internal static unsafe DescriptorBlock* move_value_to(DescriptorBlock* _Arg)
	{
		return _Arg;
	}
	internal static unsafe StampCount* move_value_to(StampCount* _Arg)
	{
		return _Arg;
	}
	internal static unsafe StampIndex* move_value_to(StampIndex* _Arg)
	{
		return _Arg;
	}
	internal static unsafe DeviceDllPointer* move_type_and_type_to_value(DeviceDllPointer* _Val)
	{
		return _Val;
	}
	internal static unsafe DeviceDllDeleter* move_value_to_ptr_alloc(DeviceDllDeleter* _Arg)
	{
		return _Arg;
	}
	internal static unsafe global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor* swap_val(global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor** _Val, global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor** _New_val)
	{
		global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor* f = (global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor*)(*((long*)_Val));
		*((long*)_Val) = *((long*)_New_val);
		return f;
	}
	internal static unsafe global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor* swap_val(global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor** _Val, void** _New_val)
	{
		global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor* f = (global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor*)(*((long*)_Val));
		*((long*)_Val) = *((long*)_New_val);
		return f;
	}
	internal static unsafe void* destroy_native_resource(NativeResource* c, uint A_0)
	{
		hold_alloc_handler(c);
		if ((A_0 & 1u) != 0u)
		{
			delete_sized((void*)c, 40UL);
		}
		return (void*)c;
	}
	internal static unsafe DeviceDllPointerPair* copy_from_any(DeviceDllPointerPair* c, global::std._Zero_then_variadic_args_t __unnamed000, global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor** f)
	{
		*((long*)c) = *((long*)release_ptr_to_ptr(f));
		return c;
	}
	/// <summary>
	/// Identity pair for StampIndex. The move_ptr_to_inout and move_value_to_ptr pairs that follow
	/// are identities too.
	/// </summary>
	internal static unsafe StampIndex* move_ptr_to_inout(StampIndex* _Val)
	{
		return _Val;
	}
	internal static unsafe StampIndex* move_value_to_ptr(StampIndex* _Arg)
	{
		return _Arg;
	}
	internal static unsafe StampCount* move_ptr_to_inout(StampCount* _Val)
	{
		return _Val;
	}
	internal static unsafe StampCount* move_value_to_ptr(StampCount* _Arg)
	{
		return _Arg;
	}
	internal static unsafe DescriptorBlock* move_ptr_to_inout(DescriptorBlock* _Val)
	{
		return _Val;
	}
	internal static unsafe DescriptorBlock* move_value_to_ptr(DescriptorBlock* _Arg)
	{
		return _Arg;
	}
	internal static unsafe MarkerValue* move_ptr_to_inout(MarkerValue* _Val)
	{
		return _Val;
	}
	internal static unsafe MarkerValue* move_value_to_ptr(MarkerValue* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EnableFlagB* move_ptr_to_inout(EnableFlagB* _Val)
	{
		return _Val;
	}
	internal static unsafe EnableFlagB* move_value_to_ptr(EnableFlagB* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EnableFlagA* move_ptr_to_inout(EnableFlagA* _Val)
	{
		return _Val;
	}
	internal static unsafe EnableFlagA* move_value_to_ptr(EnableFlagA* _Arg)
	{
		return _Arg;
	}
	internal static unsafe RangeBlock* move_ptr_to_inout(RangeBlock* _Val)
	{
		return _Val;
	}
	internal static unsafe RangeBlock* move_value_to_ptr(RangeBlock* _Arg)
	{
		return _Arg;
	}
	internal static unsafe CursorSlot* move_ptr_to_inout(CursorSlot* _Val)
	{
		return _Val;
	}
	internal static unsafe CursorSlot* move_value_to_ptr(CursorSlot* _Arg)
	{
		return _Arg;
	}
	internal static unsafe HeaderBlock* move_ptr_to_inout(HeaderBlock* _Val)
	{
		return _Val;
	}
	internal static unsafe HeaderBlock* move_value_to_ptr(HeaderBlock* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EmptyRequestD* move_ptr_to_inout(EmptyRequestD* _Val)
	{
		return _Val;
	}
	internal static unsafe EmptyRequestD* move_value_to_ptr(EmptyRequestD* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EmptyRequestC* move_ptr_to_inout(EmptyRequestC* _Val)
	{
		return _Val;
	}
	internal static unsafe EmptyRequestC* move_value_to_ptr(EmptyRequestC* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EmptyRequestB* move_ptr_to_inout(EmptyRequestB* _Val)
	{
		return _Val;
	}
	internal static unsafe EmptyRequestB* move_value_to_ptr(EmptyRequestB* _Arg)
	{
		return _Arg;
	}
	internal static unsafe EmptyRequestA* move_ptr_to_inout(EmptyRequestA* _Val)
	{
		return _Val;
	}
	internal static unsafe EmptyRequestA* move_value_to_ptr(EmptyRequestA* _Arg)
	{
		return _Arg;
	}
	internal static unsafe ResultSlotB* move_ptr_to_inout(ResultSlotB* _Val)
	{
		return _Val;
	}
	internal static unsafe ResultSlotB* move_value_to_ptr(ResultSlotB* _Arg)
	{
		return _Arg;
	}
	internal static unsafe ResultSlotA* move_ptr_to_inout(ResultSlotA* _Val)
	{
		return _Val;
	}
	internal static unsafe ResultSlotA* move_value_to_ptr(ResultSlotA* _Arg)
	{
		return _Arg;
	}
	internal static unsafe RangeBlock* assign_value_to_ptr_value(RangeBlock* c, RangeBlock* A_0)
	{
		copy_has_ptr_handler((NativeCharBuffer*)c, (NativeCharBuffer*)A_0);
		return c;
	}
	[SpecialName]
	internal static unsafe MarkerValue* assign_value_value_to_ptr(MarkerValue* c, MarkerValue* A_0)
	{
		*((int*)c) = *((int*)A_0);
		return c;
	}
	[SpecialName]
	internal static unsafe EnableFlagB* assign_value_value_to_ptr(EnableFlagB* c, EnableFlagB* A_0)
	{
		*((byte*)c) = *((byte*)A_0);
		return c;
	}
	[SpecialName]
	internal static unsafe EnableFlagA* assign_value_value_to_ptr(EnableFlagA* c, EnableFlagA* A_0)
	{
		*((byte*)c) = *((byte*)A_0);
		return c;
	}
	[SpecialName]
	internal static unsafe RangeBlock* assign_value_value_to_ptr(RangeBlock* c, RangeBlock* A_0)
	{
		copy_val_handler((NativeCharBuffer*)c, (NativeCharBuffer*)A_0);
		return c;
	}
	/// <summary>
	/// HeaderBlock copies are 8-byte value copies, matching the 8-byte value written by its
	/// constructor.
	/// </summary>
	[SpecialName]
	internal static unsafe HeaderBlock* assign_value_to_any(HeaderBlock* c, HeaderBlock* A_0)
	{
		*((long*)c) = *((long*)A_0);
		return c;
	}
	[SpecialName]
	internal static unsafe EmptyRequestD* assign_value_value_to_ptr(EmptyRequestD* c, EmptyRequestD* A_0)
	{
		return c;
	}
	[SpecialName]
	internal static unsafe EmptyRequestC* assign_value_value_to_ptr(EmptyRequestC* c, EmptyRequestC* A_0)
	{
		return c;
	}
	[SpecialName]
	internal static unsafe EmptyRequestB* assign_value_value_to_ptr(EmptyRequestB* c, EmptyRequestB* A_0)
	{
		return c;
	}
	[SpecialName]
	internal static unsafe EmptyRequestA* assign_value_value_to_ptr(EmptyRequestA* c, EmptyRequestA* A_0)
	{
		return c;
	}
	/// <summary>
	/// Returns the slot pointer itself. Callers reading through it see the original value, not a
	/// cleared slot.
	/// </summary>
	internal static unsafe global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor** release_ptr_to_ptr(global::SelmeVik.DevCom.Dll.DeviceCommsDllElletor** _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_val_return(StampIndex* _Obj, void** _Arg1)
	{
		return get_val_from(_Obj, *_Arg1);
	}
	/// <summary>
	/// Identity accessor for StampIndex, paired with the lookup above.
	/// </summary>
	internal static unsafe StampIndex* get_ptr_return(StampIndex* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_value_ref(StampCount* _Obj, void** _Arg1)
	{
		return get_val_from(_Obj, *_Arg1);
	}
	internal static unsafe StampCount* get_val_return(StampCount* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_value_ref(DescriptorBlock* _Obj, void** _Arg1)
	{
		return get_val_ref(_Obj, *_Arg1);
	}
	/// <summary>
	/// Identity accessor. Like the other get_val_ref single-argument overloads, it returns the
	/// block pointer unchanged.
	/// </summary>
	internal static unsafe DescriptorBlock* get_val_ref(DescriptorBlock* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_value_ref(MarkerValue* _Obj, void** _Arg1)
	{
		return get_val_ref(_Obj, *_Arg1);
	}
	internal static unsafe MarkerValue* get_val_ref(MarkerValue* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_value_ref(EnableFlagB* _Obj, void** _Arg1)
	{
		return get_val_ref(_Obj, *_Arg1);
	}
	internal static unsafe EnableFlagB* get_val_ref(EnableFlagB* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_value_ref(EnableFlagA* _Obj, void** _Arg1)
	{
		return get_val_ref(_Obj, *_Arg1);
	}
	internal static unsafe EnableFlagA* get_val_ref(EnableFlagA* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_value_ref(RangeBlock* _Obj, void** _Arg1)
	{
		return get_val_ref(_Obj, *_Arg1);
	}
	internal static unsafe RangeBlock* get_val_ref(RangeBlock* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_value_ref(CursorSlot* _Obj, void** _Arg1)
	{
		return get_val_ref(_Obj, *_Arg1);
	}
	internal static unsafe CursorSlot* get_val_ref(CursorSlot* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_value_ref(HeaderBlock* _Obj, void** _Arg1)
	{
		return get_val_ref(_Obj, *_Arg1);
	}
	internal static unsafe HeaderBlock* get_val_ref(HeaderBlock* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_value_ref(EmptyRequestD* _Obj, void** _Arg1)
	{
		return get_val_ref(_Obj, *_Arg1);
	}
	internal static unsafe EmptyRequestD* get_val_ref(EmptyRequestD* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_value_ref(EmptyRequestC* _Obj, void** _Arg1)
	{
		return get_val_ref(_Obj, *_Arg1);
	}
	internal static unsafe EmptyRequestC* get_val_ref(EmptyRequestC* _Arg)
	{
		return _Arg;
	}
}
