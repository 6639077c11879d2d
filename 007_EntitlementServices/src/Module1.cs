/*
 * Connects managed callers to a native entitlement library and supplies the runtime plumbing that
 * a mixed managed and native module needs to load and unload. Every ...Wrapper method calls
 * VIRTUALIZER_TIGER_WHITE_START_ASM64 and then passes its arguments unchanged to the matching
 * native entry point, returning that call's status; the ESWrapper pointer each one takes is not
 * read. Small helpers rebuild ATL and CRT pieces over raw pointers: string handles, byte-counted
 * copies with size checks, overflow-checked arithmetic and Win32-to-HRESULT mapping. Module
 * start-up stores a failure message in a GCHandle slot and counts live instances with Interlocked.
 * On failure or domain unload it runs the app exit callback, and it cleans up the default domain
 * once that count reaches zero. Exit lists are 256-byte blocks of 32 function-pointer slots,
 * stored as encoded pointers, and a lock object whose lifetime follows a nesting depth counter
 * guards them.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal static unsafe partial class Module1
{
	/// <summary>
	/// UnloadLatch stays 0 until the first OnDomainUnload that passes its count check swaps it to 1
	/// with Interlocked.Exchange. Later unload events then see 1 and skip cleanup, and
	/// ResetUnloadLatch is what sets it back to 0 here. FixedAddressValueType keeps each of these
	/// statics at one fixed address.
	/// </summary>
	[FixedAddressValueType]
	internal static int UnloadLatch;
	/// <summary>
	/// ResetStartupProgress puts this back to state 0.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress StartupProgress;
	/// <summary>
	/// ResetUnloadProgress puts this back to state 0.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress UnloadProgress;
	/// <summary>
	/// OnDomainUnload does nothing while this is 0, so unload cleanup needs a nonzero count first;
	/// ResetUnloadHandlerCount clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int UnloadHandlerCount;
	/// <summary>
	/// ResetExitCallbackFlag clears this flag to false.
	/// </summary>
	[FixedAddressValueType]
	internal static bool ExitCallbackRegistered;
	/// <summary>
	/// AttachProgress and DetachProgress are set back to state 0 by ResetAttachProgress and
	/// ResetDetachProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress AttachProgress;
	[FixedAddressValueType]
	internal static b.Progress DetachProgress;
	/// <summary>
	/// End of the per-domain exit list. _initatexit_app_domain sets it equal to the begin pointer,
	/// which marks the list as empty.
	/// </summary>
	[FixedAddressValueType]
	internal static delegate*<void>* __onexitend_app_domain;
	/// <summary>
	/// Holds a GCHandle as a raw pointer. Null means no handle, and GetManagedValue returns null in
	/// that case; SetManagedValue clears it before storing a new value.
	/// </summary>
	[FixedAddressValueType]
	internal static void* ManagedHandle;
	/// <summary>
	/// Nesting depth of exit-list users. EnsureManagedValue resets it to 0 when it creates the lock
	/// object and then adds 1, and DecrementAtexitDepth clears the managed value when the depth
	/// falls back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int AtexitDepth;
	/// <summary>
	/// Capacity of the per-domain exit list in entries; 32 matches the 256-byte block at 8 bytes
	/// per function pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;
	/// <summary>
	/// Start of the per-domain exit list, kept as a value returned by EncodePointer, so it must go
	/// through DecodePointer before it is used as an address.
	/// </summary>
	[FixedAddressValueType]
	internal static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// The exit-list initializers below store only pointers that have passed through EncodePointer.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = ("DecodePointer"))]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[System.Security.SecurityCritical]
	public static extern void* DecodePointer(void* _Ptr);

	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Security.SecurityCritical]
	[DllImport("KERNEL32.dll", EntryPoint = ("EncodePointer"))]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// SafeMemoryCopy calls this after setting errno for each input it rejects.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern void _invalid_parameter_noinfo();

	/// <summary>
	/// SafeMemoryCopy does all its copying with memmove, so overlapping source and destination
	/// ranges are handled.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* memmove(void* p0, void* p1, ulong p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* GetProcessHeap();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern void* HeapAlloc(void* p0, uint p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern int HeapFree(void* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* HeapReAlloc(void* p0, uint p1, void* p2, ulong p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern ulong HeapSize(void* p0, uint p1, void* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int HeapDestroy(void* p0);

	/// <summary>
	/// AllocHandleSlot stores the pointer AllocateNative returns, and FreeHandleSlot later passes
	/// that pointer to FreeNative.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void* AllocateNative(ulong p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void FreeNative(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// Returns a pointer to the calling thread's error value, which SafeMemoryCopy writes before it
	/// reports a failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern int* _errno();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void* @new(ulong p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void __ExceptionPtrCopy(void* p0, void* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void __ExceptionPtrDestroy(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void FreeNativeSized(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void delete(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __std_exception_destroy(__std_exception_data* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	/// <summary>
	/// Each native entitlement entry point from here down to Activate is called by one ...Wrapper
	/// method below, which passes its arguments through untouched and returns the native int or
	/// bool result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern int WriteTrialRequest(EntitlementServices.RequestData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int WriteActivationRequest(EntitlementServices.RequestData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int RegisterFreeProduct(EntitlementServices.RequestData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int BulkSilentDeactivate(char* p0, ATL.CStringHandle* p1, int p2, char* p3, char* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int NetworkSilentDeactivate(char* p0, ATL.CStringHandle* p1, int p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern int ReturnLicense(char* p0, char* p1, char* p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern int BorrowLicense(char* p0, char* p1, char* p2, char* p3, char* p4, char* p5);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool GetCachedCode(char* p0, char* p1, ATL.CStringHandle* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int VerifyTrialEmail(char* p0, char* p1, char* p2, char* p3, ATL.CStringHandle* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int VerifyEmail(char* p0, char* p1, char* p2, char* p3, ATL.CStringHandle* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern bool IsESOnline();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int GetAssetInfo(char* p0, char* p1, ATL.CStringHandle* p2, ATL.CStringHandle* p3, ATL.CStringHandle* p4, bool* p5, int* p6, ATL.CStringHandle* p7, ATL.CStringHandle* p8);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern int SilentDeactivate(EntitlementServices.RequestData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int Purchase(EntitlementServices.RequestData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int Validate(char* p0, char* p1, char* p2, char* p3, char* p4, [MarshalAs(UnmanagedType.U1)] bool p5, char* p6, char* p7, char* p8);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int Trial(EntitlementServices.RequestData* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern int Update(EntitlementServices.RequestData* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern int Deactivate(EntitlementServices.RequestData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int Activate(EntitlementServices.RequestData* p0);

	/// <summary>
	/// Called as the first statement of every ...Wrapper method below; it takes no arguments and
	/// returns nothing.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void VIRTUALIZER_TIGER_WHITE_START_ASM64();

	/// <summary>
	/// InitComCriticalSectionChecked treats a zero return as failure and then reads GetLastError.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int InitNativeCriticalSection(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ATL.CAtlComModule* GetComModule(ATL.CAtlComModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void InitComModule(ATL.CAtlComModule* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void TermComModule(ATL.CAtlComModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void free(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern int UnregisterClassW(char* p0, HINSTANCE__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void RaiseException(uint p0, uint p1, uint p2, ulong* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern uint SysStringByteLen(char* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern uint GetLastError();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void* _getFiberPtrId();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern void _cexit();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void Sleep(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_wait(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_lock();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void** __current_exception_context();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern void** __current_exception();

	#region std::exception_ptr.__dtor
	/// <summary>
	/// Releases the exception held by the exception_ptr at h through the native helper.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void DestroyExceptionPtr(std.exception_ptr* h)
	{
		__ExceptionPtrDestroy((void*)h);
	}

	#endregion

	#region std::exception_ptr.operator=
	/// <summary>
	/// Copies _Rhs into h through the native helper and returns h so that assignments can be
	/// chained.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	[System.Security.SecuritySafeCritical]
	internal static std.exception_ptr* CopyExceptionPtr(std.exception_ptr* h, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)h, (void*)_Rhs);
		return h;
	}

	#endregion

	#region std::_Iterator_base12.operator=
	/// <summary>
	/// Copies only the first 8 bytes, the leading pointer-sized field, from _Right into h; anything
	/// after it in the object is left alone.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static std._Iterator_base12* CopyIteratorBase(std._Iterator_base12* h, std._Iterator_base12* _Right)
	{
		*(long*)h = *(long*)_Right;
		return h;
	}

	#endregion

	#region msclr::interop::details::db.auto_release
	/// <summary>
	/// Hands the stored pointer to the caller and zeroes the slot. A later FreeHandleSlot on the
	/// same slot therefore passes zero, not the released pointer.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static sbyte* ReleaseHandleSlot(msclr.interop.details.HandleSlot* h)
	{
		long n = *(long*)h;
		*(long*)h = 0L;
		return (sbyte*)n;
	}

	#endregion

	#region msclr::interop::details::db.operator void*
	/// <summary>
	/// Reads the stored pointer without changing who owns it.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static sbyte* GetHandleSlotValue(msclr.interop.details.HandleSlot* h)
	{
		return *(sbyte**)h;
	}

	#endregion

	#region msclr::interop::details::db.__dtor
	/// <summary>
	/// Frees whatever pointer the slot holds and does not zero the slot afterwards.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void FreeHandleSlot(msclr.interop.details.HandleSlot* h)
	{
		FreeNative(*(void**)h);
	}

	#endregion

	#region msclr::interop::details::db.__ctor
	/// <summary>
	/// Allocates _size bytes with AllocateNative and stores the result in the slot's first
	/// pointer-sized field; the result is not checked here.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static msclr.interop.details.HandleSlot* AllocHandleSlot(msclr.interop.details.HandleSlot* h, ulong _size)
	{
		*(void**)h = AllocateNative(_size);
		return h;
	}

	#endregion

	#region ATL::CAtlStringW.__ctor
	/// <summary>
	/// Copy-constructs by delegating to CopyStringBase, reinterpreting both handles as the same
	/// string-base layout.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static ATL.CStringHandle* CopyStringHandle(ATL.CStringHandle* h, ATL.CStringHandle* strSrc)
	{
		CopyStringBase((ATL.CStringBase*)h, (ATL.CStringBase*)strSrc);
		return h;
	}

	#endregion

	#region ATL::CAtlStringW.__dtor
	/// <summary>
	/// Releases the string's data through ReleaseStringBase.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void ReleaseStringHandle(ATL.CStringHandle* h)
	{
		ReleaseStringBase((ATL.CStringBase*)h);
	}

	#endregion

	#region ATL::CAtlStringW.__ctor
	/// <summary>
	/// Binds the new string to the manager from GetGlobalStringManager before InitStringBase sets
	/// it up.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static ATL.CStringHandle* InitStringHandle(ATL.CStringHandle* h)
	{
		ATL.IAtlStringMgr* n = GetGlobalStringManager();
		InitStringBase((ATL.CStringBase*)h, n);
		return h;
	}

	#endregion

	#region ATL::CAtlStringImpl::GetString
	/// <summary>
	/// A string object's first field is the character buffer pointer, so this returns the text
	/// without copying it.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static char* GetStringBuffer(ATL.CStringBase* h)
	{
		return *(char**)h;
	}

	#endregion

	[System.Security.SecuritySafeCritical]
	internal static ATL.IAtlStringMgr* GetStringManager()
	{
		return GetGlobalStringManager();
	}

	#region ATL::CAtlStringImpl::GetData
	/// <summary>
	/// The string header sits directly in front of the character buffer. With the buffer at address
	/// 0x1018 the header starts at 0x1000, 24 bytes earlier.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static ATL.CStringData* GetStringHeader(ATL.CStringBase* h)
	{
		return (ATL.CStringData*)(*(long*)h - 24L);
	}

	#endregion

	#region ATL::AtlThrowImpl
	/// <summary>
	/// Passes the fixed code -2147024882 to ThrowAtlException.
	/// </summary>
	internal static void ThrowOutOfMemory()
	{
		ThrowAtlException(-2147024882);
	}

	#endregion

	#region ATL::CSimpleStringT::memcpy_s
	/// <summary>
	/// Counts are in UTF-16 characters and are doubled to bytes before SafeMemoryCopy checks them.
	/// A 10-character destination and a 4-character copy become 20 and 8 bytes, which passes the
	/// size check.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void CopyCharsSafe(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
	{
		SafeMemoryCopy((void*)pchDest, unchecked((ulong)2) * nDestLen, (void*)pchSrc, unchecked((ulong)2) * (ulong)nChars);
	}

	#endregion

	#region ATL::CSimpleStringT::memmove_s
	/// <summary>
	/// Does the same character-to-byte doubling as CopyCharsSafe but forwards to SafeMemoryMove.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void CopyCharsFast(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
	{
		SafeMemoryMove((void*)pchDest, unchecked((ulong)2) * nDestLen, (void*)pchSrc, unchecked((ulong)2) * (ulong)nChars);
	}

	#endregion

	#region ATL::CSimpleStringT::Preallocate
	/// <summary>
	/// Returns the buffer pointer that PrepareWriteBuffer gives for nMinBufferLength characters.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static char* PrepareStringBuffer(ATL.CStringBase* h, int nMinBufferLength)
	{
		return PrepareWriteBuffer(h, nMinBufferLength);
	}

	#endregion

	#region std::string.managed.convert.__ctor
	/// <summary>
	/// Reads through one level of indirection. A null inner pointer yields a null string; otherwise
	/// the characters up to the first NUL become a new managed string.
	/// </summary>
	internal static string ReadNullTerminated(char** _from_object)
	{
		char* h = *_from_object;
		string n;
		if (h == null) {
			n = null;
		} else {
			n = new string(h);
		}
		return n;
	}

	#endregion

	#region std::string.managed.convert
	/// <summary>
	/// The first argument is not read. A null pointer maps to null, and anything else is copied up
	/// to its first NUL.
	/// </summary>
	internal static string ReadCString(std.cg _, char* _from_object)
	{
		if (_from_object == null) {
			return null;
		}
		return new string(_from_object);
	}

	#endregion

	#region ATL::memcpy_s
	/// <summary>
	/// The checks run in a fixed order and the first failure wins. A zero _SourceSize succeeds
	/// before any pointer is examined, so null pointers are accepted when nothing is copied.
	/// </summary>
	internal static int SafeMemoryCopy(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		if (unchecked(_SourceSize == 0UL)) {
			return 0;
		}
		// A null destination or source sets errno to 22, reports through _invalid_parameter_noinfo
		// and returns 22 without copying.
		if (_Destination == null) {
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (_Source == null) {
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		// Sizes are in bytes. Copying 8 bytes into 6 sets errno to 34 and returns 34, leaving the
		// destination untouched.
		if (_DestinationSize < _SourceSize) {
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}
		// Copies exactly _SourceSize bytes; destination bytes beyond that keep their old contents.
		memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	#endregion

	#region ATL::CAtlException.__ctor
	/// <summary>
	/// Stores hr in the exception object's first 4 bytes and returns the same pointer.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static ATL.CAtlException* SetAtlExceptionHResult(ATL.CAtlException* h, int hr)
	{
		*(int*)h = hr;
		return h;
	}

	#endregion

	#region ATL::CNilStringData.__ctor
	/// <summary>
	/// Stores the manager pointer in the first 8 bytes of the nil string data.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void SetNilStringManager(ATL.CNilStringData* h, ATL.IAtlStringMgr* pMgr)
	{
		*(long*)h = (long)pMgr;
	}

	#endregion

	#region ATL::AtlMultiply<unsigned int>
	/// <summary>
	/// A zero left operand short-circuits to a zero product, which also keeps the division below
	/// from dividing by zero.
	/// </summary>
	internal static int CheckedMultiplyULong(ulong* ptResult, ulong tLeft, ulong tRight)
	{
		if (tLeft == 0UL) {
			*(long*)ptResult = 0L;
			return 0;
		}
		// Tests for overflow without multiplying. For tLeft 2 and tRight 2^63, ulong.MaxValue / 2
		// is 2^63 - 1, which is less than tRight, so -2147024362 is returned and *ptResult is not
		// written.
		if (ulong.MaxValue / tLeft < tRight) {
			return -2147024362;
		}
		*(long*)ptResult = (long)(tLeft * tRight);
		return 0;
	}

	#endregion

	#region ATL::AtlAdd<unsigned int>
	/// <summary>
	/// Tests for overflow by subtraction. With tLeft = ulong.MaxValue - 1 and tRight = 2 the room
	/// left is 1, less than 2, so the add fails and *ptResult keeps its old value.
	/// </summary>
	internal static int CheckedAddULong(ulong* ptResult, ulong tLeft, ulong tRight)
	{
		if (ulong.MaxValue - tLeft < tRight) {
			return -2147024362;
		}
		*(long*)ptResult = (long)(tLeft + tRight);
		return 0;
	}

	#endregion

	#region ATL::AtlAdd<int>
	/// <summary>
	/// With tLeft = int.MaxValue - 1 and tRight = 2 the room left is 1, so the sum is rejected; on
	/// success *ptResult receives the exact sum.
	/// </summary>
	internal static int CheckedAddInt(int* ptResult, int tLeft, int tRight)
	{
		if (int.MaxValue - tLeft < tRight) {
			return -2147024362;
		}
		*ptResult = tLeft + tRight;
		return 0;
	}

	#endregion

	#region ATL::_ATL_SAFE_ALLOCA_BEGIN_VALIDATE
	/// <summary>
	/// Rounds n up to a multiple of nAlign. Because + and - bind tighter than &amp;, n = 13 with
	/// nAlign = 8 computes 20 &amp; ~7 = 16. The mask works only when nAlign is a power of two, and
	/// an n already on a boundary, such as 16, is returned unchanged.
	/// </summary>
	internal static int AlignUp(int n, uint nAlign)
	{
		return n + (int)nAlign - 1 & ~((int)nAlign - 1);
	}

	#endregion

	#region ATL::AtlMultiply<unsigned int>
	/// <summary>
	/// Multiplies in 64 bits so the true product can be checked. 65536 * 65536 = 4294967296 exceeds
	/// uint.MaxValue and fails, while 65535 * 65536 fits and is stored.
	/// </summary>
	internal static int CheckedMultiplyUInt(uint* piResult, uint iLeft, uint iRight)
	{
		ulong n = (ulong)iLeft * (ulong)iRight;
		if (n > 4294967295) {
			return -2147024362;
		}
		*piResult = (uint)n;
		return 0;
	}
	#endregion

	#region ATL::AtlHresultFromWin32
	/// <summary>
	/// Values that are zero or already negative as an int pass through unchanged. Others keep their
	/// low 16 bits under 0x80070000, so 5 becomes 0x80070005, which is negative as an int.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint n;
		if ((int)x <= 0) {
			n = x;
		} else {
			n = (x & 0xFFFF | 0x80070000);
		}
		return (int)n;
	}

	#endregion

	#region ATL::AtlAdd<unsigned int>
	/// <summary>
	/// Uses the same room-left test as the other adders, in 32 bits: tLeft = 4294967290 leaves room
	/// of 5, so adding 6 fails.
	/// </summary>
	internal static int CheckedAddUInt(uint* ptResult, uint tLeft, uint tRight)
	{
		if (uint.MaxValue - tLeft < tRight) {
			return -2147024362;
		}
		*(int*)ptResult = (int)(tLeft + tRight);
		return 0;
	}
	#endregion

	#region ATL::CAtlStringMgr.IAtlStringMgr
	/// <summary>
	/// The manager object itself serves as the interface pointer; only the pointer type changes.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static ATL.IAtlStringMgr* AsStringManager(ATL.CAtlStringMgr* h)
	{
		return (ATL.IAtlStringMgr*)h;
	}

	#endregion

	#region ATL::ATLImplementationDetails::CAtlStringMgrStaticInitializer.__PurecallInterface_CStringMgr_Callback
	/// <summary>
	/// Returns the initializer's own address unchanged.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void* GetInitializerPointer(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* h)
	{
		return (void*)h;
	}

	#endregion

	#region ATL::ATLImplementationDetails::CAtlStringMgrStaticInitializer.__ctor
	/// <summary>
	/// Constructing the static initializer calls GetGlobalStringManager and discards the returned
	/// manager.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* InitStringManagerStatic(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* h)
	{
		GetGlobalStringManager();
		return h;
	}

	#endregion

	#region ATL::ATLImplementationDetails::CAtlStringMgrStaticInitializer::CreateGlobalInstance
	/// <summary>
	/// Called only for GetGlobalStringManager's side effect; its result is discarded.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void EnsureStringManager()
	{
		GetGlobalStringManager();
	}

	#endregion

	#region operator delete
	/// <summary>
	/// Placement delete does nothing, matching placement new, which does not allocate.
	/// </summary>
	internal static void delete(void* A_0, void* A_1, g.__clr_placement_new_t A_2)
	{
	}

	#endregion

	#region operator new for placement
	/// <summary>
	/// Placement new ignores the size and returns the caller's storage at _Where as the object's
	/// address.
	/// </summary>
	internal static void* @new(ulong _0, void* _Where, g.__clr_placement_new_t _2)
	{
		return _Where;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.Activate
	/// <summary>
	/// The ESWrapper pointer h is not read. After VIRTUALIZER_TIGER_WHITE_START_ASM64, the request
	/// data goes to the native Activate unchanged and its status is returned as is, and every
	/// wrapper below follows the same two steps.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int ActivateWrapper(EntitlementServices.ESWrapper* h, EntitlementServices.RequestData* requestData)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = Activate(requestData);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.Deactivate
	/// <summary>
	/// The RequestData pointer is only passed along; this method neither copies nor frees it.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int DeactivateWrapper(EntitlementServices.ESWrapper* h, EntitlementServices.RequestData* requestData)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = Deactivate(requestData);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.Update
	/// <summary>
	/// Forwards the caller's request block to the native Update.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int UpdateWrapper(EntitlementServices.ESWrapper* h, EntitlementServices.RequestData* requestData)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = Update(requestData);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.Trial
	/// <summary>
	/// Forwards the caller's request block to the native Trial.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int TrialWrapper(EntitlementServices.ESWrapper* h, EntitlementServices.RequestData* requestData)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = Trial(requestData);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.Validate
	/// <summary>
	/// All nine values go to the native Validate in the same order, and isTrial is marshalled as a
	/// one-byte bool on both sides.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int ValidateWrapper(EntitlementServices.ESWrapper* h, char* productID, char* productVersion, char* activationCode, char* nodeID, char* pcName, [MarshalAs(UnmanagedType.U1)] bool isTrial, char* locale, char* fullVersion, char* logPath)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = Validate(productID, productVersion, activationCode, nodeID, pcName, isTrial, locale, fullVersion, logPath);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.Purchase
	/// <summary>
	/// Forwards the caller's request block to the native Purchase.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int PurchaseWrapper(EntitlementServices.ESWrapper* h, EntitlementServices.RequestData* requestData)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = Purchase(requestData);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.SilentDeactivate
	/// <summary>
	/// Forwards the caller's request block to the native SilentDeactivate.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int SilentDeactivateWrapper(EntitlementServices.ESWrapper* h, EntitlementServices.RequestData* requestData)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = SilentDeactivate(requestData);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.GetAssetInfo
	/// <summary>
	/// The seven pointers after logPath are passed unchanged to the native GetAssetInfo; this
	/// wrapper neither initializes nor reads them.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int GetAssetInfoWrapper(EntitlementServices.ESWrapper* h, char* activationCode, char* logPath, ATL.CStringHandle* entitlementID, ATL.CStringHandle* licType, ATL.CStringHandle* components, bool* isActive, int* quantity, ATL.CStringHandle* createdAt, ATL.CStringHandle* updatedAt)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = GetAssetInfo(activationCode, logPath, entitlementID, licType, components, isActive, quantity, createdAt, updatedAt);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.IsESOnline
	/// <summary>
	/// Takes no input besides h, which is ignored, and returns the native one-byte bool.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsOnlineWrapper(EntitlementServices.ESWrapper* h)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		bool n = IsESOnline();
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.VerifyEmail
	/// <summary>
	/// verificationCode is a string handle passed straight through; nothing here initializes or
	/// reads it.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int VerifyEmailWrapper(EntitlementServices.ESWrapper* h, char* activationCode, char* emailAddress, char* locale, char* logPath, ATL.CStringHandle* verificationCode)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = VerifyEmail(activationCode, emailAddress, locale, logPath, verificationCode);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.VerifyTrialEmail
	/// <summary>
	/// The parameter order differs from VerifyEmailWrapper: the email address comes first and
	/// productID takes the place of activationCode.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int VerifyTrialEmailWrapper(EntitlementServices.ESWrapper* h, char* emailAddress, char* productID, char* locale, char* logPath, ATL.CStringHandle* verificationCode)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = VerifyTrialEmail(emailAddress, productID, locale, logPath, verificationCode);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.GetCachedCode
	/// <summary>
	/// Returns the native bool unchanged, and this method does not touch the activationCode handle.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetCachedCodeWrapper(EntitlementServices.ESWrapper* h, char* productID, char* logPath, ATL.CStringHandle* activationCode)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		bool n = GetCachedCode(productID, logPath, activationCode);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.BorrowLicense
	/// <summary>
	/// Passes the six string pointers to the native BorrowLicense in the same order.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int BorrowLicenseWrapper(EntitlementServices.ESWrapper* h, char* activationCode, char* majorVersion, char* fullVersion, char* machineKey, char* expiresAt, char* logPath)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = BorrowLicense(activationCode, majorVersion, fullVersion, machineKey, expiresAt, logPath);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.ReturnLicense
	/// <summary>
	/// Passes the four string pointers to the native ReturnLicense in order.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int ReturnLicenseWrapper(EntitlementServices.ESWrapper* h, char* activationCode, char* nodeID, char* licFileName, char* logPath)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = ReturnLicense(activationCode, nodeID, licFileName, logPath);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.NetworkSilentDeactivate
	/// <summary>
	/// numCodes travels alongside the activationCodes pointer, and this wrapper does not check one
	/// against the other.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int NetworkDeactivateWrapper(EntitlementServices.ESWrapper* h, char* nodeID, ATL.CStringHandle* activationCodes, int numCodes, char* logPath)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = NetworkSilentDeactivate(nodeID, activationCodes, numCodes, logPath);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.BulkSilentDeactivate
	/// <summary>
	/// Takes the same inputs as NetworkDeactivateWrapper plus productID, which sits between
	/// numCodes and logPath in the native call.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int BulkDeactivateWrapper(EntitlementServices.ESWrapper* h, char* nodeID, ATL.CStringHandle* activationCodes, int numCodes, char* productID, char* logPath)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = BulkSilentDeactivate(nodeID, activationCodes, numCodes, productID, logPath);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.RegisterFreeProduct
	/// <summary>
	/// Forwards the caller's request block to the native RegisterFreeProduct.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int RegisterFreeProductWrapper(EntitlementServices.ESWrapper* h, EntitlementServices.RequestData* requestData)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = RegisterFreeProduct(requestData);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.WriteActivationRequest
	/// <summary>
	/// Forwards the caller's request block to the native WriteActivationRequest.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int WriteActivationRequestWrapper(EntitlementServices.ESWrapper* h, EntitlementServices.RequestData* requestData)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = WriteActivationRequest(requestData);
		return n;
	}

	#endregion

	#region ESWrapper::EntitlementServices.ESWrapper.WriteTrialRequest
	/// <summary>
	/// Forwards the caller's request block to the native WriteTrialRequest.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int WriteTrialRequestWrapper(EntitlementServices.ESWrapper* h, EntitlementServices.RequestData* requestData)
	{
		VIRTUALIZER_TIGER_WHITE_START_ASM64();
		int n = WriteTrialRequest(requestData);
		return n;
	}

	#endregion

	#region C++ global object constructor/destructor support
	/// <summary>
	/// Called for GetGlobalStringManager's side effect; the manager pointer is discarded.
	/// </summary>
	internal static void InitStringManagerOnce()
	{
		GetGlobalStringManager();
	}

	#endregion

	/// <summary>
	/// This placement new takes a different tag type but likewise returns _Where without
	/// allocating.
	/// </summary>
	internal static void* @new(ulong _0, void* _Where, k.__clr_placement_new_t _2)
	{
		return _Where;
	}

	#region ATL::AtlThrowImpl
	/// <summary>
	/// Raises a native exception that carries no arguments: the argument count is 0 and the
	/// argument array is null.
	/// </summary>
	internal static void RaiseNativeException(uint dwExceptionCode, uint dwExceptionFlags)
	{
		RaiseException(dwExceptionCode, dwExceptionFlags, 0U, null);
	}

	#endregion

	#region ATL::CComCriticalSection.__ctor
	/// <summary>
	/// Leaves the critical section untouched; the native set-up happens in
	/// InitComCriticalSectionChecked.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void InitComCriticalSection(ATL.CComCriticalSection* h)
	{
	
	}

	#endregion

	#region ATL::CComCriticalSection.Lock
	/// <summary>
	/// Returns 0 on success. On failure the last Win32 error goes through the same mapping as
	/// HRESULT_FROM_WIN32, so error 8 becomes 0x80070008.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int InitComCriticalSectionChecked(ATL.CComCriticalSection* h)
	{
		uint n;
		int p = 0;
		if (InitNativeCriticalSection((_RTL_CRITICAL_SECTION*)h, 0U, 0U) == 0) {
			n = GetLastError();
			uint s;
			if ((int)n <= 0) {
				s = n;
			} else {
				s = (n & 0xFFFF | 0x80070000);
			}
			p = (int) s;
		}
		return p;
	}

	#endregion

	#region ATL::CComCriticalSection.__dtor
	/// <summary>
	/// Always reports 0, because DeleteCriticalSection returns nothing to check.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int DeleteComCriticalSection(ATL.CComCriticalSection* h)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
		return 0;
	}

	#endregion

	#region ATL::CComBSTR.Copy
	/// <summary>
	/// A null source gives a null copy. Otherwise a new string is allocated from the same bytes,
	/// using the byte length from SysStringByteLen, so embedded NULs and odd byte counts are kept.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe char* CopyBstr(ATL.ComBstrWrapper* h)
	{
		ulong n = (ulong)(*(long*)h);
		if ((byte)(n == 0UL ? 1 : 0) != 0) {
			return null;
		}
		if (n != 0UL) {
			return SysAllocStringByteLen(*(sbyte**)h, SysStringByteLen((char*)n));
		}
		return SysAllocStringByteLen(null, 0U);
	}

	#endregion

	#region ATL::CComBSTR.operator==
	/// <summary>
	/// True only when the stored pointer is null; a non-null string of zero length counts as not
	/// empty.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsBstrEmpty(ATL.ComBstrWrapper* h)
	{
		return (byte)(*(long*)h == 0L ? 1 : 0) != 0;
	}

	#endregion

	#region ATL::CComVariant.__ctor
	/// <summary>
	/// Copies pSrc into the variant at h with VariantCopy and returns its HRESULT.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static int CopyVariant(ATL.CComVariant* h, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)h, pSrc);
	}

	#endregion

	#region ATL::CHandle.operator=
	/// <summary>
	/// Reads the source, zeroes it, then writes the destination. When h and hSrc are the same
	/// object the value is written back, so self-assignment keeps the handle.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	[System.Security.SecuritySafeCritical]
	internal static ATL.CHandle* MoveHandle(ATL.CHandle* h, ATL.CHandle* hSrc)
	{
		void* n = *(void**)hSrc;
		*(long*)hSrc = 0L;
		*(void**)h = n;
		return h;
	}

	#endregion

	#region ATL::CHandle.Attach
	/// <summary>
	/// Overwrites the stored handle; the previous value is not closed here.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void SetHandleValue(ATL.CHandle* h, void* hNewHandle)
	{
		*(void**)h = hNewHandle;
	}

	#endregion

	#region ATL::CHandle.Detach
	/// <summary>
	/// Returns the handle and zeroes the slot, so ownership moves to the caller.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void* ReleaseHandle(ATL.CHandle* h)
	{
		long n = *(long*)h;
		*(long*)h = 0L;
		return (void*)n;
	}

	#endregion

	#region ATL::CAtlReleaseManagedClassFactories.__ctor
	/// <summary>
	/// Returns h without doing any work.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static ATL.CAtlReleaseManagedClassFactories* GetFactoryReleaser(ATL.CAtlReleaseManagedClassFactories* h)
	{
		return h;
	}

	#endregion

	#region ATL::CAtlReleaseManagedClassFactories::RegisterForCleanup
	/// <summary>
	/// Queues ReleaseManagedClassFactories with _atexit_m so that it runs during exit processing.
	/// </summary>
	internal static void RegisterAtexitCleanup()
	{
		_atexit_m((delegate*<void>)(&ReleaseManagedClassFactories));
	}

	#endregion

	/// <summary>
	/// Called for GetGlobalStringManager's side effect; the manager pointer is discarded.
	/// </summary>
	internal static void InitStringManagerAgain()
	{
		GetGlobalStringManager();
	}

	/// <summary>
	/// Each InitTraceCategory overload returns h unchanged and does not read pszCategoryName; the
	/// overloads differ only in pointer type.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static ATL.gv* InitTraceCategory(ATL.gv* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.gx* InitTraceCategory(ATL.gx* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.gz* InitTraceCategory(ATL.gz* h, char* pszCategoryName)
	{
		return h;
	}

	[SecuritySafeCritical]
	internal static ATL.hb* InitTraceCategory(ATL.hb* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.hd* InitTraceCategory(ATL.hd* h, char* pszCategoryName)
	{
		return h;
	}

	[SecuritySafeCritical]
	internal static ATL.hf* InitTraceCategory(ATL.hf* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.hh* InitTraceCategory(ATL.hh* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.hj* InitTraceCategory(ATL.hj* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.hl* InitTraceCategory(ATL.hl* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.hn* InitTraceCategory(ATL.hn* h, char* pszCategoryName)
	{
		return h;
	}

	[SecuritySafeCritical]
	internal static ATL.hp* InitTraceCategory(ATL.hp* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.hs* InitTraceCategory(ATL.hs* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.hu* InitTraceCategory(ATL.hu* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.hw* InitTraceCategory(ATL.hw* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.hy* InitTraceCategory(ATL.hy* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.ia* InitTraceCategory(ATL.ia* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.ic* InitTraceCategory(ATL.ic* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.ie* InitTraceCategory(ATL.ie* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.ih* InitTraceCategory(ATL.ih* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.ij* InitTraceCategory(ATL.ij* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.il* InitTraceCategory(ATL.il* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.io* InitTraceCategory(ATL.io* h, char* pszCategoryName)
	{
		return h;
	}

	[System.Security.SecuritySafeCritical]
	internal static ATL.iq* InitTraceCategory(ATL.iq* h, char* pszCategoryName)
	{
		return h;
	}

	/// <summary>
	/// Delegates to ReleaseGoHandleCore.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void ReleaseGoHandle(ATL.go* h)
	{
		ReleaseGoHandleCore(h);
	}

	#region b::ModuleLoadExceptionHandlerException..ctor
	/// <summary>
	/// Always throws. The message, the primary exception and the exception raised during cleanup
	/// travel together, so neither exception is lost.
	/// </summary>
	internal static void ThrowNestedModuleLoadError(System.Exception innerException, System.Exception nestedException)
	{
		throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	#endregion

	#region b::ModuleLoadException..ctor
	/// <summary>
	/// Always throws a ModuleLoadException with the given message.
	/// </summary>
	internal static void ThrowModuleLoadError(string errorMessage)
	{
		throw new b.ModuleLoadException(errorMessage);
	}

	#endregion

	#region b::ModuleLoadException..ctor
	/// <summary>
	/// Always throws, keeping innerException as the cause.
	/// </summary>
	internal static void ThrowModuleLoadError(string errorMessage, System.Exception innerException)
	{
		throw new b.ModuleLoadException(errorMessage, innerException);
	}

	#endregion

	#region b::ModuleUninitializer.AddHandler
	/// <summary>
	/// Adds the handler to the shared ModuleUninitializer instance.
	/// </summary>
	internal static void RegisterUnloadHandler(EventHandler handler)
	{
		b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	#endregion

	#region crt unmanaged initializers/uninitializers
	/// <summary>
	/// Reason values 0 and 1 report false, and every other value reports true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		uint startupIndicator = __scrt_native_dllmain_reason;
		switch (startupIndicator) {
		case 0:
		case 1:
			{
				return false;
			}
		default:
			{
				return true;
			}
		}
	}

	/// <summary>
	/// The cookie argument is not read, and the result is always 0.
	/// </summary>
	[SecuritySafeCritical]
	internal static int KeepAliveCookie(void* cookie)
	{
		GC.KeepAlive((int.MaxValue));
		return 0;
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||. The result is true when native start-up exists but is not
	/// initialized, or when native start-up is safe, per-process initialization has not happened
	/// and the start-up state is 0.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRunShutdown()
	{
		int n;
		if (HasNativeStartup() && !NativeInitialized || IsNativeStartupSafe() && !PerProcessInitialized && (int)__scrt_current_native_startup_state == 0) {
			n = 1;
		} else {
			n = 0;
		}
		return (byte)n != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializedFlag()
	{
		return ModuleInitialized;
	}

	/// <summary>
	/// Each Reset method below puts one field back to zero, false or state 0.
	/// </summary>
	internal static void ResetUnloadHandlerCount()
	{
		UnloadHandlerCount = 0;
	}

	internal static void ResetUnloadLatch()
	{
		UnloadLatch = 0;
	}

	internal static void ResetExitCallbackFlag()
	{
		ExitCallbackRegistered = false;
	}

	internal static void ResetAttachProgress()
	{
		AttachProgress = (b.Progress)0;
	}

	internal static void ResetStartupProgress()
	{
		StartupProgress = (b.Progress)0;
	}

	internal static void ResetDetachProgress()
	{
		DetachProgress = (b.Progress)0;
	}

	internal static void ResetUnloadProgress()
	{
		UnloadProgress = (b.Progress)0;
	}

	/// <summary>
	/// The message is stored first. If InitDefaultDomain then throws, a reader of the same handle
	/// block, such as the catch in InitModuleHandleBlock, reports this stage.
	/// </summary>
	[SecuritySafeCritical]
	internal static void FailDefaultAppDomainLoad(b.LanguageSupport* moduleNameHandle)
	{
		WriteManagedError((GcHandleSlot*)moduleNameHandle, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitDefaultDomain();
	}

	/// <summary>
	/// Follows the same pattern: the message names the unload-registration stage before
	/// OnDomainUnload is added as the handler.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FailUnloadRegistration(b.LanguageSupport* moduleNameHandle)
	{
		WriteManagedError((GcHandleSlot*)moduleNameHandle, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUnloadHandler(new System.EventHandler(OnDomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// The order matters. The exit callback runs before NativeInitialized is cleared, _cexit and
	/// the start-up state reset happen only if native start-up ran, and PerProcessInitialized is
	/// cleared last. The argument is not read, and 0 is always returned.
	/// </summary>
	[SecurityCritical]
	internal static int RunExitCallbacks(void* _0)
	{
		_exit_callback();
		NativeInitialized = false;
		if (NativeStartupRan) {
			_cexit();
			__scrt_current_native_startup_state = (__scrt_native_startup_state)0;
			NativeStartupRan = false;
		}
		PerProcessInitialized = false;
		return 0;
	}

	/// <summary>
	/// Guarded twice: nothing happens while UnloadHandlerCount is 0, and the Interlocked.Exchange
	/// lets only the first caller through. With ModuleInstanceCount at 2 that caller drops it to 1,
	/// runs the app exit callback and skips default-domain cleanup, while a count dropping to 0
	/// adds CleanupDefaultDomain after the callback.
	/// </summary>
	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static void OnDomainUnload(object _0, EventArgs _1)
	{
		if (UnloadHandlerCount != 0 && Interlocked.Exchange(ref UnloadLatch, 1) == 0) {
			bool isFullCleanup = Interlocked.Decrement(ref ModuleInstanceCount) == 0;
			RunAppExitCallback();
			if ((byte)(isFullCleanup ? 1 : 0) != 0) {
				CleanupDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the instance count taken in InitModuleHandleBlock. The decrement result is captured
	/// before RunAppExitCallback, so this call's own decrement decides whether cleanup runs, and a
	/// failure here is wrapped with the original exception and thrown.
	/// </summary>
	[ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseOnFailure(b.LanguageSupport* _0, System.Exception innerException)
	{
		try {
			bool isFullCleanup = Interlocked.Decrement(ref ModuleInstanceCount) == 0;
			RunAppExitCallback();
			if (isFullCleanup) {
				CleanupDefaultDomain();
			}
		} catch (System.Exception nestedException) {
			ThrowNestedModuleLoadError(innerException, nestedException);
		}
	}

	/// <summary>
	/// Allocates the GCHandle that holds the load-failure message; this must happen before
	/// WriteManagedError or ReadManagedError uses the block.
	/// </summary>
	[SecurityCritical]
	internal static b.LanguageSupport* CreateModuleHandleBlock(b.LanguageSupport* moduleNameHandle)
	{
		AllocGcHandleSlot((GcHandleSlot*)moduleNameHandle);
		return moduleNameHandle;
	}

	/// <summary>
	/// Frees that GCHandle and zeroes the slot, after which the block must not be read.
	/// </summary>
	[SecurityCritical]
	internal static void FreeModuleHandleBlock(b.LanguageSupport* moduleNameHandle)
	{
		FreeManagedError((GcHandleSlot*)moduleNameHandle);
	}

	/// <summary>
	/// Stores the generic failure message first, so an exception raised before any later stage
	/// overwrites the message reports this text.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[SecurityCritical]
	internal static void InitModuleHandleBlock(b.LanguageSupport* this_ptr)
	{
		bool statusCounted = false;
		// PrepareConstrainedRegions with an empty try makes the finally a constrained region. The
		// increment and the flag are therefore set together, even if a thread abort arrives.
		System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try {
			WriteManagedError((GcHandleSlot*)this_ptr, "The C++ module failed to load.\n");
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try {
			} finally {
				Interlocked.Increment(ref ModuleInstanceCount);
				statusCounted = true;
			}
			// Runs the rest of start-up, and any exception it raises lands in the catch below.
			InitializeModule(this_ptr);
		} catch (System.Exception ex) {
			// The count is undone only if it was taken; an exception from WriteManagedError
			// happens before the increment.
			if (statusCounted) {
				ReleaseOnFailure(this_ptr, ex);
			}
			// Rethrows as a module load error carrying whichever message was stored last.
			ThrowModuleLoadError(ReadManagedError((GcHandleSlot*)this_ptr), ex);
		}
	}

	/// <summary>
	/// The slot holds the GCHandle as a 64-bit integer and its target is cast to string. The slot
	/// must therefore hold a live handle whose target is a string or null.
	/// </summary>
	[SecuritySafeCritical]
	internal static string ReadManagedError(GcHandleSlot* h)
	{
		System.IntPtr handlePtr = (System.IntPtr)(*(long*)h);
		System.Runtime.InteropServices.GCHandle handle;
		handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (string)handle.Target;
	}

	/// <summary>
	/// Replaces the handle's target in place; the slot value itself does not change.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static GcHandleSlot* WriteManagedError(GcHandleSlot* h, string t)
	{
		System.IntPtr handlePtr = (System.IntPtr)(*(long*)h);
		System.Runtime.InteropServices.GCHandle handle;
		handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = t;
		return h;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot so the freed value is not kept.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeManagedError(GcHandleSlot* h)
	{
		System.IntPtr handlePtr = (System.IntPtr)(*(long*)h);
		System.Runtime.InteropServices.GCHandle handle;
		handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Free();
		*(long*)h = 0;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores it in the slot as a 64-bit value.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static GcHandleSlot* AllocGcHandleSlot(GcHandleSlot* h)
	{
		System.IntPtr handlePtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
		*(long*)h = (long)handlePtr;
		return h;
	}

	/// <summary>
	/// Returns the GCHandle boxed as a ValueType, or null when no handle is stored; the handle's
	/// target is not read here.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static System.ValueType GetManagedValue()
	{
		if (ManagedHandle != null) {
			System.IntPtr handlePtr = (System.IntPtr)ManagedHandle;
			return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(handlePtr);
		}
		return null;
	}

	/// <summary>
	/// Clears the stored handle before StoreManagedValue takes the new value.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void SetManagedValue(object value)
	{
		ManagedHandle = (void*)0;
		StoreManagedValue(value);
	}

	/// <summary>
	/// Judges presence by GetManagedLock returning non-null, not by ManagedHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasManagedValue()
	{
		int n;
		if (GetManagedLock() == null) {
			n = 0;
		} else {
			n = 1;
		}
		return (byte)n != 0;
	}

	/// <summary>
	/// The first call creates the lock object and starts the depth at 0, so the depth is 1 when it
	/// returns. A second call finds the object and raises the depth to 2.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnsureManagedValue()
	{
		if (HasManagedValue() == false) {
			SetManagedValue(new object());
			AtexitDepth = 0;
		}
		AtexitDepth = AtexitDepth + 1;
	}

	/// <summary>
	/// Mirrors EnsureManagedValue: from depth 2 a call leaves 1 and keeps the value, and from 1 it
	/// reaches 0 and ClearManagedValue runs.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void DecrementAtexitDepth()
	{
		AtexitDepth = AtexitDepth + -1;
		if (AtexitDepth == 0)
			ClearManagedValue();
	}

	/// <summary>
	/// Locks on the object from GetManagedLock. Monitor.Enter rejects null, so use
	/// TryLockManagedValue when the object may not exist.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void LockManagedValue()
	{
		Monitor.Enter(GetManagedLock());
	}

	/// <summary>
	/// Must be paired with an earlier lock on the same thread, because Monitor.Exit throws if the
	/// current thread does not hold the lock.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void UnlockManagedValue()
	{
		Monitor.Exit(GetManagedLock());
	}

	/// <summary>
	/// Returns false and takes no lock when no lock object exists.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryLockManagedValue()
	{
		bool n = false;
		if (HasManagedValue()) {
			LockManagedValue();
			n = true;
		}
		return n;
	}

	/// <summary>
	/// Releases only when the lock object exists, and the caller must actually hold the lock at
	/// that point.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryUnlockManagedValue()
	{
		bool n = false;
		if (HasManagedValue()) {
			UnlockManagedValue();
			n = true;
		}
		return n;
	}

	/// <summary>
	/// Raises the depth and reports whether the lock object now exists.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitAtexitState()
	{
		EnsureManagedValue();
		return HasManagedValue();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseAtexitState()
	{
		DecrementAtexitDepth();
	}

	/// <summary>
	/// Comparing with isLocked is the same as comparing with true. On success a 256-byte block
	/// gives 32 slots of 8 bytes, begin and end both point at its encoded start to mark the list
	/// empty, and 1 is returned; otherwise 0 is returned and the list fields are untouched.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static int _initatexit_m()
	{
		bool isLocked = true;
		int retValue = 0;
		if (InitAtexitState() == isLocked) {
			// AllocHGlobal throws OutOfMemoryException instead of returning zero when it cannot
			// allocate.
			System.IntPtr listPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
			ExitListBegin = (delegate*<void>*)EncodePointer(listPtr.ToPointer());
			ExitListEnd = ExitListBegin;
			ExitListSize = 32;
			retValue = 1;
		}
		return retValue;
	}

	/// <summary>
	/// Performs the same set-up for the per-domain list, but returns 1 whether or not the set-up
	/// ran.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static int _initatexit_app_domain()
	{
		bool isLocked = true;
		if (InitAtexitState() == isLocked) {
			System.IntPtr listPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(listPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32;
		}
		return 1;
	}

	/// <summary>
	/// Widens count to ulong and forwards to the overload that takes the wider count; size and the
	/// destructor pointer pass through unchanged.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (ulong)count, destructor);
	}

	/// <summary>
	/// Widens count to ulong and forwards to the wider overload, passing both constructor and
	/// destructor pointers.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static void __ehvec_ctor(void* ptr, ulong size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
	{
		__ehvec_ctor(ptr, size, (ulong)count, constructor, destructor);
	}

	/// <summary>
	/// Metadata tokens are resolved against the module that contains b.ThisModule.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The pointer argument carries a metadata token in its low 32 bits. The token is resolved in
	/// this module and the method's native entry point is returned as a function pointer, while a
	/// token this module does not define makes ResolveMethodHandle throw.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		System.IntPtr functionPtr;
		System.RuntimeMethodHandle methodHandle;
		System.ModuleHandle moduleHandle = GetThisModuleHandle();
		methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		functionPtr = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPtr.ToPointer();
	}
	#endregion
}
