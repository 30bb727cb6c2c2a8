using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Set to 1 by the first OnDomainUnload call that gets past the Interlocked.Exchange guard, so
    /// the unload work runs once even if the event is raised again; ResetUninitialized sets it back
    /// to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitialized;
    [FixedAddressValueType]
    internal static b.Progress.State firstInitState;
    [FixedAddressValueType]
    internal static bool startupFlag;
    [FixedAddressValueType]
    internal static b.Progress.State secondInitState;
    /// <summary>
    /// OnDomainUnload does nothing while this is 0, so unload cleanup only runs once something has
    /// set it to a nonzero value.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;
    [FixedAddressValueType]
    internal static b.Progress.State thirdInitState;
    [FixedAddressValueType]
    internal static b.Progress.State fourthInitState;
    /// <summary>
    /// Holds the number of 4-byte entry slots in the app-domain exit list; _initatexit_app_domain
    /// sets it to 128 / 4 = 32.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Begin and end of the app-domain exit list, both stored in encoded form by
    /// _initatexit_app_domain; equal values mean the list holds no entries.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Raw GCHandle value that GetLockHandle turns back into a handle; null means GetLockHandle
    /// returns null.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lockHandle;
    /// <summary>
    /// Counts callers that went through AddLockReference; ReleaseLockReference calls sw when it
    /// falls back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockReferenceCount;

    /// <summary>
    /// The exit-list initializers pass their new buffers through _encode_pointer, so any code that
    /// reads gh, gi or the app-domain list pointers has to pass them through _decode_pointer before
    /// it uses them.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* _encode_pointer(void* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* _encoded_null();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _getFiberPtrId();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _amsg_exit(int p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern void __security_init_cookie();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void Sleep(uint p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void ahz(string p0, Exception p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void ahz(string p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void aia();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void aib(Exception p0, Exception p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void aic(EventHandler p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _cexit();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void terminate();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.ad* aie(std.ad* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.ad* aie(std.ad* p0, sbyte* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.ad* aie(std.ad* p0, std.ad* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void aif(std.ad* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.ad* aig(std.ad* p0, std.ad* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.ad* aig(std.ad* p0, sbyte* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern sbyte* aih(std.ad* p0, uint p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern sbyte* aii(std.ad* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern uint aij(std.ad* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern uint aik(std.ad* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern uint ail(std.ad* p0, sbyte* p1, uint p2);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.ad* aim(std.ad* p0, std.ad* p1, uint p2, uint p3);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.af* ain(std.af* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void aio(std.af* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.af* aip(std.af* p0, char* p1);

    /// <summary>
    /// The @ prefix lets the import use new as its name even though new is a C# keyword.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void* @new(uint p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int __CxxQueryExceptionSize();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int __CxxDetectRethrow(void* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern int na_results_status(na_elem_t* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int mbstowcs_s(uint* p0, char* p1, uint p2, sbyte* p3, uint p4);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void delete(void* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int isdigit(int p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern int na_results_errno(na_elem_t* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void aiq(void* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _invalid_parameter_noinfo();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern void na_elem_free(na_elem_t* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void* air(uint p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.exception* ais(std.exception* p0, std.exception* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.exception* ais(std.exception* p0, sbyte** p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.exception* ais(std.exception* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void ait(std.exception* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern sbyte* aiu(std.exception* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public static extern bool aiv(std.ad* p0, sbyte* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern sbyte* na_results_reason(na_elem_t* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int CloseHandle(void* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void* CreateSemaphoreA(_SECURITY_ATTRIBUTES* p0, int p1, int p2, sbyte* p3);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern uint aiw(std.ad* p0, sbyte* p1, uint p2);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.af* ain(std.af* p0, char* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.af* ain(std.af* p0, std.af* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.af* aip(std.af* p0, std.af* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void aix(std.ad* p0, std.ad* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern int na_server_set_admin_user(na_server_t* p0, sbyte* p1, sbyte* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern int na_startup(sbyte* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern na_elem_t* na_iterator_next(na_elem_iter_t* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern na_elem_iter_t na_child_iterator(na_elem_t* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern sbyte* na_child_get_string(na_elem_t* p0, sbyte* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern na_elem_t* na_elem_child(na_elem_t* p0, sbyte* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int atoi(sbyte* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern na_server_t* na_server_open(sbyte* p0, int p1, int p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern int na_server_close(na_server_t* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern void na_shutdown();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public static extern bool aiy(std.ad* p0, sbyte* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public static extern bool aiy(std.ad* p0, std.ad* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern void na_server_set_style(na_server_t* p0, na_style_t p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.ad* aiz(std.ad* p0, sbyte* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void aja(std.ad* p0, uint p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern uint aiw(std.ad* p0, std.ad* p1, uint p2);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern uint ail(std.ad* p0, sbyte p1, uint p2);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern int na_elem_has_children(na_elem_t* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern int na_child_get_bool(na_elem_t* p0, sbyte* p1, int p2);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern int na_child_get_int(na_elem_t* p0, sbyte* p1, int p2);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern long _atoi64(sbyte* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int _itoa_s(int p0, sbyte* p1, uint p2, int p3);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public static extern bool ajb(std.ad* p0, std.ad* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public static extern bool aiv(std.ad* p0, std.ad* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern char* ajc(std.af* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int RegCloseKey(HKEY__* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern sbyte* getenv(sbyte* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern _iobuf* fopen(sbyte* p0, sbyte* p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern sbyte* fgets(sbyte* p0, int p1, _iobuf* p2);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern sbyte* strdup(sbyte* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern sbyte* strchr(sbyte* p0, int p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void free(void* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern na_elem_t* na_server_invoke_elem(na_server_t* p0, na_elem_t* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern na_elem_t* na_child_add_int(na_elem_t* p0, sbyte* p1, int p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern na_elem_t* na_child_add_string(na_elem_t* p0, sbyte* p1, sbyte* p2);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern int _ui64toa_s(ulong p0, sbyte* p1, uint p2, int p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    unsafe public static extern na_elem_t* na_elem_new(sbyte* p0);

    /// <summary>
    /// Decides whether managed code may run now by checking the reasons recorded by the native
    /// loader.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsManagedCodeSafe()
    {
        // uint.MaxValue in the DllMain reason means no DllMain call is in progress, so managed
        // code is allowed.
        if (Module1.__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }
        // Any recorded value other than uint.MaxValue for the vcclrit reason also allows managed
        // code.
        if (Module1.__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }
        // Inside DllMain, managed code is refused only for reasons 1 and 0, the Windows
        // process-attach and process-detach notifications; for example, reason 2 returns true.
        return Module1.__native_dllmain_reason != 1u && Module1.__native_dllmain_reason != 0u;
    }

    /// <summary>
    /// Takes the cookie argument that a native callback receives, but never reads it, and always
    /// returns 0.
    /// </summary>
    internal static unsafe int KeepAliveCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        return rn() && !Module1.fw
            || ro() && !Module1.fy && Module1.__native_startup_state == 0;
    }

    internal static void ResetInitialized()
    {
        Module1.initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        Module1.uninitialized = 0;
    }

    internal static void ResetStartupFlag()
    {
        Module1.startupFlag = false;
    }

    internal static void ResetThirdInitState()
    {
        Module1.thirdInitState = b.Progress.State.Initializing;
    }

    internal static void ResetSecondInitState()
    {
        Module1.secondInitState = b.Progress.State.Initializing;
    }

    internal static void ResetFourthInitState()
    {
        Module1.fourthInitState = b.Progress.State.Initializing;
    }

    internal static void ResetFirstInitState()
    {
        Module1.firstInitState = b.Progress.State.Initializing;
    }

    /// <summary>
    /// Stores the failure message before calling rq, so if rq throws, the handler that reports the
    /// error can read the message back with GetHandleTarget and name this step.
    /// </summary>
    internal static unsafe void InitializeDefaultDomain(b.LanguageSupport* support)
    {
        SetHandleTarget((d*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        rq();
    }

    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadHandler(b.LanguageSupport* support)
    {
        SetHandleTarget((d*)support, "The C++ module failed to load during registration for the unload events.\n");
        aic(new EventHandler(OnDomainUnload));
    }

    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Native exit handler: runs _exit_callback first, then clears fw and fy; when gc is set it
    /// also calls _cexit and resets both the native startup state and gc. Always returns 0.
    /// </summary>
    internal static unsafe int OnNativeExit(void* cookie)
    {
        _exit_callback();
        Module1.fw = false;
        if (Module1.gc)
        {
            _cexit();
            Module1.__native_startup_state = 0;
            Module1.gc = false;
        }
        Module1.fy = false;
        return 0;
    }

    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnDomainUnload(object source, EventArgs arguments)
    {
        if (Module1.initialized != 0 && Interlocked.Exchange(ref Module1.uninitialized, 1) == 0)
        {
            // The decrement happens before _app_exit_callback and its result is saved, so sh runs
            // only for the caller that brought fz to zero. For example, with fz at 2 the first
            // unload leaves 1 and skips sh, and the second unload leaves 0 and calls sh.
            bool wasLast = Interlocked.Decrement(ref Module1.fz) == 0;
            _app_exit_callback();
            if (wasLast)
            {
                sh();
            }
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void CleanupAfterFailure(b.LanguageSupport* support, Exception innerException)
    {
        try
        {
            bool wasLast = Interlocked.Decrement(ref Module1.fz) == 0;
            RunAppExitCallback();
            if (wasLast)
            {
                sh();
            }
        }
        catch (Exception exception)
        {
            aib(innerException, exception);
        }
        catch
        {
            aib(innerException, null);
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void InitializeModule(b.LanguageSupport* support)
    {
        bool initialized = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleTarget((d*)support, "The C++ module failed to load.\n");
            // The try block is empty on purpose: code in a finally block of a constrained region
            // cannot be interrupted by a thread abort. The increment of fz and the setting of
            // initialized therefore happen together or not at all, and the catch blocks decrement
            // fz only when it was really incremented.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref Module1.fz);
                initialized = true;
            }
            se(support);
        }
        catch (Exception innerException)
        {
            if (initialized)
            {
                CleanupAfterFailure(support, innerException);
            }
            // GetHandleTarget returns whatever message was stored last, so the report names the
            // step that was running when the failure happened (for example, the
            // unload-registration message).
            ahz(GetHandleTarget((d*)support), innerException);
        }
        catch
        {
            if (initialized)
            {
                CleanupAfterFailure(support, null);
            }
            ahz(GetHandleTarget((d*)support), (Exception)null);
        }
    }

    /// <summary>
    /// Must run before any SetHandleTarget or GetHandleTarget call on the same block, because those
    /// calls read the handle value that AllocateHandle writes.
    /// </summary>
    internal static unsafe b.LanguageSupport* CreateLanguageSupport(b.LanguageSupport* support)
    {
        AllocateHandle((d*)support);
        return support;
    }

    /// <summary>
    /// Releases the handle that CreateLanguageSupport allocated; afterwards the first 4 bytes of
    /// the block hold 0.
    /// </summary>
    internal static unsafe void DestroyLanguageSupport(b.LanguageSupport* support)
    {
        FreeHandle((d*)support);
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its value, cut to 32 bits, in the
    /// first 4 bytes of the slot. SetHandleTarget later places a string in that handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe d* AllocateHandle(d* handleSlot)
    {
        IntPtr gcHandle = (IntPtr)GCHandle.Alloc(null);
        *(int*)handleSlot = (int)gcHandle;
        return handleSlot;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(d* handleSlot)
    {
        IntPtr gcHandle = new IntPtr(*(int*)handleSlot);
        GCHandle handle = (GCHandle)gcHandle;
        handle.Free();
        *(int*)handleSlot = 0;
    }

    [DebuggerStepThrough]
    internal static unsafe d* SetHandleTarget(d* handleSlot, string target)
    {
        IntPtr handlePtr = new IntPtr(*(int*)handleSlot);
        GCHandle handle = (GCHandle)handlePtr;
        handle.Target = target;
        return handleSlot;
    }

    /// <summary>
    /// Casts the target to string, so it returns null when no message was stored.
    /// </summary>
    internal static unsafe string GetHandleTarget(d* handleSlot)
    {
        IntPtr handlePtr = new IntPtr(*(int*)handleSlot);
        GCHandle handle = (GCHandle)handlePtr;
        return (string)handle.Target;
    }

    [DebuggerStepThrough]
    internal static unsafe ValueType GetLockHandle()
    {
        if (Module1.lockHandle != null)
        {
            IntPtr pointer = new IntPtr(Module1.lockHandle);
            return (ValueType)GCHandle.FromIntPtr(pointer);
        }
        return null;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasLock()
    {
        return sv() != null;
    }

    [DebuggerStepThrough]
    internal static unsafe void AddLockReference()
    {
        if (!HasLock())
        {
            object lockObject = new object();
            Module1.lockHandle = null;
            su(lockObject);
            Module1.lockReferenceCount = 0;
        }
        Module1.lockReferenceCount = Module1.lockReferenceCount + 1;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnterLock()
    {
        bool shouldUnlock = false;
        if (HasLock())
        {
            Monitor.Enter(sv());
            shouldUnlock = true;
        }
        return shouldUnlock;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ExitLock()
    {
        bool locked = false;
        if (HasLock())
        {
            Monitor.Exit(sv());
            locked = true;
        }
        return locked;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AcquireLock()
    {
        AddLockReference();
        return HasLock();
    }

    [DebuggerStepThrough]
    internal static void ReleaseLockReference()
    {
        // When the count reaches exactly 0, sw is called. Calling this more often than
        // AddLockReference drives the count below 0, and sw is not called then.
        Module1.lockReferenceCount = Module1.lockReferenceCount - 1;
        if (Module1.lockReferenceCount == 0)
        {
            sw();
        }
    }

    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool locked = true;
        int returnValue = 0;
        if (AcquireLock() == locked)
        {
            IntPtr blockMemory = Marshal.AllocHGlobal(128);
            Module1.gh = (delegate*<void>*)_encode_pointer(blockMemory.ToPointer());
            Module1.gi = Module1.gh;
            Module1.gg = 128 / 4;
            returnValue = 1;
        }
        return returnValue;
    }

    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool locked = true;
        if (AcquireLock() == locked)
        {
            IntPtr blockMemory = Marshal.AllocHGlobal(128);
            Module1.__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(blockMemory.ToPointer());
            Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
            Module1.__exit_list_size_app_domain = 128 / 4;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetThisModuleHandle();
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)methodToken);
        IntPtr functionPointer = method.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Empty two-argument overload: when ConstructString or ConstructVolumeInfo fails, calling this
    /// releases nothing, and the storage stays with its caller.
    /// </summary>
    internal static unsafe void delete(void* _Ptr, void* _Place)
    {
    }

    internal static unsafe sbyte* GetLogicErrorMessage(std.logic_error* _this)
    {
        // Passes the member at offset 12 of the error object to aii and returns the resulting
        // character pointer.
        return aii((std.ad*)((nint)_this + 12));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasConnectionError(CConnectionResult* _this)
    {
        // A nonzero first 32-bit field means the result holds an error.
        return *(int*)_this != 0;
    }

    internal static unsafe na_server_t* GetServer(NetAPIServer* _this)
    {
        // The server pointer is stored as a 32-bit value at offset 68 of the object.
        return (na_server_t*)(*(int*)((nint)_this + 68));
    }

    /// <summary>
    /// Bit 0 of _Flags decides whether the memory is passed to delete after the member cleanup;
    /// with flags 0 the object is cleaned up but its storage is left in place. Returns the original
    /// pointer in both cases.
    /// </summary>
    internal static unsafe void* DeleteConnectionResult(CConnectionResult* _this, uint _Flags)
    {
        DestroyConnectionResult(_this);
        if ((_Flags & 1u) != 0u)
        {
            delete((void*)_this);
        }
        return (void*)_this;
    }

    internal static unsafe void DestroyConnectionResult(CConnectionResult* _this)
    {
        // Passes the member at offset 4 to aio.
        aio((std.af*)((nint)_this + 4));
    }

    /// <summary>
    /// Element count is (last - first) / 28, because each element is 28 bytes; a null first pointer
    /// means 0. For example, first 0x1000 and last 0x1054 give 84 / 28 = 3.
    /// </summary>
    internal static unsafe uint GetStringVectorSize(std.ae* _this)
    {
        uint first = (uint)(*(int*)((nint)_this + 4));
        if (first == 0u)
        {
            return 0u;
        }
        return (uint)((*(int*)((nint)_this + 8) - (int)first) / 28);
    }

    /// <summary>
    /// Builds an iterator of {container, element}. It calls _invalid_parameter_noinfo when first
    /// lies past last, and still fills in the iterator afterwards.
    /// </summary>
    internal static unsafe std.aa* StringVectorBegin(std.ae* _this, std.aa* result)
    {
        std.ad* first = (std.ad*)(*(int*)((nint)_this + 4));
        *(int*)result = 0;
        if (!((uint)first <= (uint)(*(int*)((nint)_this + 8))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_this;
        *(int*)((nint)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Same check as StringVectorBegin, but the iterator points at the last pointer, one past the
    /// final element.
    /// </summary>
    internal static unsafe std.aa* StringVectorEnd(std.ae* _this, std.aa* result)
    {
        std.ad* last = (std.ad*)(*(int*)((nint)_this + 8));
        *(int*)result = 0;
        if (!((uint)(*(int*)((nint)_this + 4)) <= (uint)last))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_this;
        *(int*)((nint)result + 4) = (int)last;
        return result;
    }

    /// <summary>
    /// Clears all three pointers first, so a 0 capacity leaves an empty vector and returns false. A
    /// capacity above 153391689 calls uh, because 153391689 × 28 = 4,294,967,292 is the largest
    /// element byte count that fits in 32 bits. On success last equals first, so the vector holds
    /// no elements yet, and end = first + capacity × 28.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocateStringVector(std.ae* _this, uint _Capacity)
    {
        *(int*)((nint)_this + 4) = 0;
        *(int*)((nint)_this + 8) = 0;
        *(int*)((nint)_this + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (153391689u < _Capacity)
        {
            uh();
        }
        std.ad* first = uj((std.ag*)_this, _Capacity);
        *(int*)((nint)_this + 4) = (int)first;
        *(int*)((nint)_this + 8) = (int)first;
        *(int*)((nint)_this + 12) = (int)_Capacity * 28 + (int)first;
        return true;
    }

    /// <summary>
    /// Calls aif on each 28-byte element from first to last, passes the buffer to delete, and
    /// zeroes all three pointers so the vector can be reused or cleared again. A vector whose first
    /// pointer is already null just gets zeroed.
    /// </summary>
    internal static unsafe void ClearStringVector(std.ae* _this)
    {
        uint first = (uint)(*(int*)((nint)_this + 4));
        if (first != 0u)
        {
            std.ad* last = (std.ad*)(*(int*)((nint)_this + 8));
            std.ad* current = (std.ad*)first;
            if (current != last)
            {
                do
                {
                    aif(current);
                    current = (std.ad*)((nint)current + 28);
                }
                while (current != last);
            }
            delete((void*)(*(int*)((nint)_this + 4)));
        }
        *(int*)((nint)_this + 4) = 0;
        *(int*)((nint)_this + 8) = 0;
        *(int*)((nint)_this + 12) = 0;
    }

    /// <summary>
    /// Calls aif on each 28-byte element in [_First, _Last); the storage itself is not freed.
    /// </summary>
    internal static unsafe void DestroyStrings(std.ae* _this, std.ad* _First, std.ad* _Last)
    {
        std.ad* current = _First;
        if (_First != _Last)
        {
            do
            {
                aif(current);
                current = (std.ad*)((nint)current + 28);
            }
            while (current != _Last);
        }
    }

    internal static unsafe void DeallocateString(std.ag* _this, std.ad* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// With a null target nothing is built and nothing is released. If aie throws, the finally
    /// block sees constructed still false and calls the empty delete overload.
    /// </summary>
    internal static unsafe void ConstructString(std.ag* _this, std.ad* _Ptr, std.ad* _Val)
    {
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
                return;
            }
            aie(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void CloseCondition(vcslib.Condition* _this)
    {
        // The first 32-bit field holds the native handle that is passed to CloseHandle.
        CloseHandle((void*)(*(int*)_this));
    }

    /// <summary>
    /// Makes an empty vector with no buffer by zeroing first, last and end, the same state that
    /// ClearStringVector leaves behind.
    /// </summary>
    internal static unsafe std.ae* InitializeStringVector(std.ae* _this)
    {
        *(int*)((nint)_this + 4) = 0;
        *(int*)((nint)_this + 8) = 0;
        *(int*)((nint)_this + 12) = 0;
        return _this;
    }

    internal static unsafe void DestroyStringVector(std.ae* _this)
    {
        ClearStringVector(_this);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringVectorEmpty(std.ae* _this)
    {
        // Empty when no buffer exists or when last equals first.
        uint first = (uint)(*(int*)((nint)_this + 4));
        return first == 0u || (*(int*)((nint)_this + 8) - (int)first) / 28 == 0;
    }

    internal static unsafe std.ad* GetStringAt(std.ae* _this, uint _Pos)
    {
        uint first = (uint)(*(int*)((nint)_this + 4));
        // Calls _invalid_parameter_noinfo when there is no buffer or _Pos is not below the size,
        // then still returns first + _Pos × 28; for example, _Pos 2 gives first + 56.
        if (first == 0u || _Pos >= (uint)((*(int*)((nint)_this + 8) - (int)first) / 28))
        {
            _invalid_parameter_noinfo();
        }
        return (std.ad*)((int)(_Pos * 28u) + *(int*)((nint)_this + 4));
    }

    /// <summary>
    /// Overload of StringVectorEnd for the std.bg iterator type, with the same check and layout.
    /// </summary>
    internal static unsafe std.bg* StringVectorEnd(std.ae* _this, std.bg* result)
    {
        std.ad* last = (std.ad*)(*(int*)((nint)_this + 8));
        *(int*)result = 0;
        if (!((uint)(*(int*)((nint)_this + 4)) <= (uint)last))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_this;
        *(int*)((nint)result + 4) = (int)last;
        return result;
    }

    /// <summary>
    /// Overload of StringVectorBegin for the std.bg iterator type, with the same check and layout.
    /// </summary>
    internal static unsafe std.bg* StringVectorBegin(std.ae* _this, std.bg* result)
    {
        std.ad* first = (std.ad*)(*(int*)((nint)_this + 4));
        *(int*)result = 0;
        if (!((uint)first <= (uint)(*(int*)((nint)_this + 8))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_this;
        *(int*)((nint)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Walks from _Last back to _First, calling aix for each element with a destination at the same
    /// fixed distance. It returns the start of the destination range, _Dest minus count × 28. Going
    /// backward keeps source elements intact when the destination range overlaps the source further
    /// along.
    /// </summary>
    internal static unsafe std.ad* CopyStringsBackward(std.ad* _First, std.ad* _Last, std.ad* _Dest)
    {
        std.ad* result = (std.ad*)((nint)_Dest - ((nint)_Last - (nint)_First) / 28 * 28);
        std.ad* _Next = _Last;
        if (_First != _Last)
        {
            int offset = (int)((nint)_Dest - (nint)_Last);
            do
            {
                _Next = (std.ad*)((nint)_Next - 28);
                aix((std.ad*)(offset + (nint)_Next), _Next);
            }
            while (_Next != _First);
        }
        return result;
    }

    /// <summary>
    /// The spare flag is the bool at offset 0 of the disk record.
    /// </summary>
    internal static unsafe void SetDiskSpare(Disk* _this, [MarshalAs(UnmanagedType.U1)] bool spare)
    {
        *(bool*)_this = spare;
    }

    /// <summary>
    /// The value read here, and written by SetDiskIni, lives at offset 144.
    /// </summary>
    internal static unsafe int GetDiskIni(Disk* _this)
    {
        return *(int*)((nint)_this + 144);
    }

    internal static unsafe void SetDiskIni(Disk* _this, int ini)
    {
        *(int*)((nint)_this + 144) = ini;
    }

    internal static unsafe void DestroyMutex(vcslib.Mutex* _this)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)_this);
    }

    /// <summary>
    /// Reads the byte at offset 181; any nonzero value counts as success.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAggregateScanSuccessful(NetAppSystem* _this)
    {
        return *(byte*)((nint)_this + 181) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsScanComplete(NetAppSystem* _this)
    {
        // Complete when the byte at offset 180 is set and the count at offset 92 is 0, or when the
        // byte at offset 181 is set on its own.
        if (*(byte*)((nint)_this + 180) != 0 && *(int*)((nint)_this + 92) == 0 || *(byte*)((nint)_this + 181) != 0)
        {
            return true;
        }
        return false;
    }

    internal static unsafe void SetValid(NetAppSystem* _this, [MarshalAs(UnmanagedType.U1)] bool valid)
    {
        *(bool*)((nint)_this + 32) = valid;
    }

    /// <summary>
    /// Zeroes the three 32-bit counters at offsets 184, 188 and 192.
    /// </summary>
    internal static unsafe void ResetIqnCounters(NetAppSystem* _this)
    {
        *(int*)((nint)_this + 188) = 0;
        *(int*)((nint)_this + 184) = 0;
        *(int*)((nint)_this + 192) = 0;
    }

    /// <summary>
    /// Stores the given count at offset 184 and resets the two counters at 188 and 192, so they
    /// start again from 0 for the new count.
    /// </summary>
    internal static unsafe void SetIqnCountToMap(NetAppSystem* _this, uint iqnCountToMap)
    {
        *(int*)((nint)_this + 184) = (int)iqnCountToMap;
        *(int*)((nint)_this + 188) = 0;
        *(int*)((nint)_this + 192) = 0;
    }

    /// <summary>
    /// Passes the start of the object to aif as a std.ad; nothing else in the object is touched.
    /// </summary>
    internal static unsafe void DestroyVolumeInfo(CVolumeInfo* _this)
    {
        aif((std.ad*)_this);
    }

    /// <summary>
    /// 17592186044416 is 2^44, so the data disks per group is 2^44 / diskCapacity, and parity disks
    /// are added on top: 1 when raid4 is 1, otherwise 2. The total is capped at the limit stored at
    /// offset 16, and spareDisks is divided by the result, rounding up. Example: diskCapacity 2^40
    /// gives 16, plus 2 parity gives 18; with a limit of 14, 30 disks give 30 / 14 = 2, and 28 &lt;
    /// 30 makes it 3. A diskCapacity of 0 throws DivideByZeroException.
    /// </summary>
    internal static unsafe int GetRaidGroupCount(NetAppSystem* _this, int spareDisks, ulong diskCapacity, short raid4)
    {
        // A diskCapacity above 2^44 makes this 0, so each group then holds only its parity disks.
        int groupSize = (int)(17592186044416ul / diskCapacity);
        int parityDisks;
        if (raid4 != 1)
        {
            parityDisks = 2;
        }
        else
        {
            parityDisks = 1;
        }
        groupSize = parityDisks + groupSize;
        int disksPerGroup;
        int maxGroupSize = *(int*)((nint)_this + 16);
        if (groupSize < maxGroupSize)
        {
            disksPerGroup = groupSize;
        }
        else
        {
            disksPerGroup = maxGroupSize;
        }
        int groupCount = spareDisks / disksPerGroup;
        // Adds one group for any remainder, so a partial group still counts as a group.
        if (groupCount * disksPerGroup < spareDisks)
        {
            groupCount = groupCount + 1;
        }
        return groupCount;
    }

    /// <summary>
    /// Passes the start of the object to aif as a std.ad.
    /// </summary>
    internal static unsafe void DestroyVolume(Volume* _this)
    {
        aif((std.ad*)_this);
    }

    /// <summary>
    /// Copies _Right into _this in one of three ways, chosen by how the source count compares with
    /// the current size and capacity. Assigning a vector to itself returns it unchanged.
    /// </summary>
    internal static unsafe std.ae* AssignStringVector(std.ae* _this, std.ae* _Right)
    {
        if (_this != _Right)
        {
            uint rightFirst = (uint)(*(int*)((nint)_Right + 4));
            int rightLast = 0;
            int count = 0;
            if (rightFirst != 0u)
            {
                rightLast = *(int*)((nint)_Right + 8);
                count = (rightLast - (int)rightFirst) / 28;
            }
            // An empty source clears _this completely, including freeing its buffer.
            if (count == 0)
            {
                ClearStringVector(_this);
            }
            else
            {
                uint thisFirst = (uint)(*(int*)((nint)_this + 4));
                int size = thisFirst == 0u ? 0 : (*(int*)((nint)_this + 8) - (int)thisFirst) / 28;
                // When the source fits within the current size, the existing elements are
                // overwritten and the leftover tail gets aif. Example: size 5, source 3: elements
                // 0–2 are copied over, elements 3 and 4 get aif, and last becomes first + 84.
                if ((uint)count <= (uint)size)
                {
                    std.ad* newLast = CopyStrings((std.ad*)rightFirst, (std.ad*)rightLast, (std.ad*)thisFirst);
                    std.ad* oldLast = (std.ad*)(*(int*)((nint)_this + 8));
                    std.ad* current = newLast;
                    if (current != oldLast)
                    {
                        do
                        {
                            aif(current);
                            current = (std.ad*)((nint)current + 28);
                        }
                        while (current != oldLast);
                    }
                    uint first = (uint)(*(int*)((nint)_Right + 4));
                    int newSize = first == 0u ? 0 : (*(int*)((nint)_Right + 8) - (int)first) / 28;
                    *(int*)((nint)_this + 8) = newSize * 28 + *(int*)((nint)_this + 4);
                }
                else
                {
                    int capacity = thisFirst == 0u ? 0 : (*(int*)((nint)_this + 12) - (int)thisFirst) / 28;
                    // When the source fits within capacity but not within size, the first size
                    // elements are copied over the existing ones and aeq fills the rest starting
                    // at the old last. Example: size 2, capacity 4, source 3: two copies, then one
                    // element from aeq.
                    if ((uint)count <= (uint)capacity)
                    {
                        std.ad* middle = (std.ad*)(GetStringVectorSize(_this) * 28u + rightFirst);
                        CopyStrings((std.ad*)rightFirst, middle, (std.ad*)thisFirst);
                        *(int*)((nint)_this + 8) = (int)aeq(_this, middle, (std.ad*)(*(int*)((nint)_Right + 8)), (std.ad*)(*(int*)((nint)_this + 8)));
                    }
                    else
                    {
                        // Too little capacity: the old elements get aif and the buffer is freed
                        // before a new one is allocated at exactly the source size.
                        if (thisFirst != 0u)
                        {
                            std.ad* oldLast = (std.ad*)(*(int*)((nint)_this + 8));
                            std.ad* current = (std.ad*)thisFirst;
                            if (current != oldLast)
                            {
                                do
                                {
                                    aif(current);
                                    current = (std.ad*)((nint)current + 28);
                                }
                                while (current != oldLast);
                            }
                            delete((void*)(*(int*)((nint)_this + 4)));
                        }
                        if (AllocateStringVector(_this, GetStringVectorSize(_Right)))
                        {
                            *(int*)((nint)_this + 8) = (int)aeq(_this, (std.ad*)(*(int*)((nint)_Right + 4)), (std.ad*)(*(int*)((nint)_Right + 8)), (std.ad*)(*(int*)((nint)_this + 4)));
                        }
                    }
                }
            }
        }
        return _this;
    }

    /// <summary>
    /// Calls ClearVolumeInfoVector, which also frees the buffer and zeroes the pointers.
    /// </summary>
    internal static unsafe void DestroyVolumeInfoVector(std.dq* _this)
    {
        ClearVolumeInfoVector(_this);
    }

    /// <summary>
    /// Same three-way assignment as AssignStringVector, but over 56-byte elements, using
    /// CopyVolumeInfos, DestroyVolumeInfos and aet.
    /// </summary>
    internal static unsafe std.dq* AssignVolumeInfoVector(std.dq* _this, std.dq* _Right)
    {
        if (_this != _Right)
        {
            uint rightFirst = (uint)(*(int*)((nint)_Right + 4));
            int rightLast = 0;
            int count = 0;
            if (rightFirst != 0u)
            {
                rightLast = *(int*)((nint)_Right + 8);
                count = (rightLast - (int)rightFirst) / 56;
            }
            if (count == 0)
            {
                ClearVolumeInfoVector(_this);
            }
            else
            {
                uint thisFirst = (uint)(*(int*)((nint)_this + 4));
                int size = thisFirst == 0u ? 0 : (*(int*)((nint)_this + 8) - (int)thisFirst) / 56;
                // Source fits within the current size: overwrite, apply aif to the tail through
                // DestroyVolumeInfos, then set last to first + count × 56.
                if ((uint)count <= (uint)size)
                {
                    CVolumeInfo* newLast = CopyVolumeInfos((CVolumeInfo*)rightFirst, (CVolumeInfo*)rightLast, (CVolumeInfo*)thisFirst, default, default, default);
                    DestroyVolumeInfos(_this, newLast, (CVolumeInfo*)(*(int*)((nint)_this + 8)));
                    uint first = (uint)(*(int*)((nint)_Right + 4));
                    int newSize = first == 0u ? 0 : (*(int*)((nint)_Right + 8) - (int)first) / 56;
                    *(int*)((nint)_this + 8) = newSize * 56 + *(int*)((nint)_this + 4);
                }
                else
                {
                    int capacity = thisFirst == 0u ? 0 : (*(int*)((nint)_this + 12) - (int)thisFirst) / 56;
                    // Source fits within capacity: copy over the existing elements, then aet
                    // builds the remaining elements starting at the old last.
                    if ((uint)count <= (uint)capacity)
                    {
                        CVolumeInfo* middle = (CVolumeInfo*)(GetVolumeInfoVectorSize(_this) * 56u + rightFirst);
                        CopyVolumeInfos((CVolumeInfo*)rightFirst, middle, (CVolumeInfo*)thisFirst, default, default, default);
                        *(int*)((nint)_this + 8) = (int)aet(_this, middle, (CVolumeInfo*)(*(int*)((nint)_Right + 8)), (CVolumeInfo*)(*(int*)((nint)_this + 8)));
                    }
                    else
                    {
                        // Too little capacity: destroy and free the old buffer, then allocate one
                        // sized to the source.
                        if (thisFirst != 0u)
                        {
                            DestroyVolumeInfos(_this, (CVolumeInfo*)thisFirst, (CVolumeInfo*)(*(int*)((nint)_this + 8)));
                            delete((void*)(*(int*)((nint)_this + 4)));
                        }
                        if (AllocateVolumeInfoVector(_this, GetVolumeInfoVectorSize(_Right)))
                        {
                            *(int*)((nint)_this + 8) = (int)aet(_this, (CVolumeInfo*)(*(int*)((nint)_Right + 4)), (CVolumeInfo*)(*(int*)((nint)_Right + 8)), (CVolumeInfo*)(*(int*)((nint)_this + 4)));
                        }
                    }
                }
            }
        }
        return _this;
    }

    /// <summary>
    /// Iterator begin for the std.bi type: checks first &lt;= last and returns {container, first}.
    /// </summary>
    internal static unsafe std.bi* VolumeInfoVectorBegin(std.dq* _this, std.bi* result)
    {
        CVolumeInfo* first = (CVolumeInfo*)(*(int*)((nint)_this + 4));
        *(int*)result = 0;
        if (!((uint)first <= (uint)(*(int*)((nint)_this + 8))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_this;
        *(int*)((nint)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Same as the std.bi overload, but fills a std.di iterator.
    /// </summary>
    internal static unsafe std.di* VolumeInfoVectorBegin(std.dq* _this, std.di* result)
    {
        CVolumeInfo* first = (CVolumeInfo*)(*(int*)((nint)_this + 4));
        *(int*)result = 0;
        if (!((uint)first <= (uint)(*(int*)((nint)_this + 8))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_this;
        *(int*)((nint)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Iterator end for the std.bi type: checks first &lt;= last and returns {container, last}.
    /// </summary>
    internal static unsafe std.bi* VolumeInfoVectorEnd(std.dq* _this, std.bi* result)
    {
        CVolumeInfo* last = (CVolumeInfo*)(*(int*)((nint)_this + 8));
        *(int*)result = 0;
        if (!((uint)(*(int*)((nint)_this + 4)) <= (uint)last))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_this;
        *(int*)((nint)result + 4) = (int)last;
        return result;
    }

    /// <summary>
    /// Same as the std.bi overload, but fills a std.di iterator.
    /// </summary>
    internal static unsafe std.di* VolumeInfoVectorEnd(std.dq* _this, std.di* result)
    {
        CVolumeInfo* last = (CVolumeInfo*)(*(int*)((nint)_this + 8));
        *(int*)result = 0;
        if (!((uint)(*(int*)((nint)_this + 4)) <= (uint)last))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_this;
        *(int*)((nint)result + 4) = (int)last;
        return result;
    }

    /// <summary>
    /// Element count is (last - first) / 56; for example, a span of 168 bytes gives 3. A null first
    /// pointer means 0.
    /// </summary>
    internal static unsafe uint GetVolumeInfoVectorSize(std.dq* _this)
    {
        uint first = (uint)(*(int*)((nint)_this + 4));
        if (first == 0u)
        {
            return 0u;
        }
        return (uint)((*(int*)((nint)_this + 8) - (int)first) / 56);
    }

    /// <summary>
    /// Checks the index the same way as GetStringAt, then returns first + _Pos × 56.
    /// </summary>
    internal static unsafe CVolumeInfo* GetVolumeInfoAt(std.dq* _this, uint _Pos)
    {
        uint first = (uint)(*(int*)((nint)_this + 4));
        if (first == 0u || _Pos >= (uint)((*(int*)((nint)_this + 8) - (int)first) / 56))
        {
            _invalid_parameter_noinfo();
        }
        return (CVolumeInfo*)((int)(_Pos * 56u) + *(int*)((nint)_this + 4));
    }

    /// <summary>
    /// The end iterator points at the head node, whose pointer is stored at offset 4 of the map.
    /// </summary>
    internal static unsafe std.cy.iterator* GetIdMapEnd(std.cy* _this, std.cy.iterator* result)
    {
        *(int*)((nint)result + 4) = *(int*)((nint)_this + 4);
        *(int*)result = (int)_this;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VolumeInfoIteratorsDiffer(std.di* _this, std.di* _Right)
    {
        uint container = (uint)(*(int*)_this);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_this + 4) != *(int*)((nint)_Right + 4);
    }

    internal static unsafe std.cy.iterator* IncrementIdMapIterator(std.cy.iterator* _this)
    {
        // Moves the iterator through adi, which works on the const_iterator view of the same
        // memory.
        adi((std.cy.const_iterator*)_this);
        return _this;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IdMapIteratorsDiffer(std.cy.const_iterator* _this, std.cy.const_iterator* _Right)
    {
        uint container = (uint)(*(int*)_this);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_this + 4) != *(int*)((nint)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ValueSetIteratorsDiffer(std.dk.const_iterator* _this, std.dk.const_iterator* _Right)
    {
        uint container = (uint)(*(int*)_this);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_this + 4) != *(int*)((nint)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringIteratorsDiffer(std.aa* _this, std.aa* _Right)
    {
        uint container = (uint)(*(int*)_this);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_this + 4) != *(int*)((nint)_Right + 4);
    }

    internal static unsafe uint GetListSize(std.cl* _this)
    {
        // The list keeps its element count at offset 8, so the size is read directly instead of
        // being counted.
        return (uint)(*(int*)((nint)_this + 8));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsListEmpty(std.cl* _this)
    {
        return *(int*)((nint)_this + 8) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ListIteratorsDiffer(std.cl.cm* _this, std.cl.cm* _Right)
    {
        uint container = (uint)(*(int*)_this);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_this + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// End iterator built from the head node pointer at offset 4, like GetIdMapEnd.
    /// </summary>
    internal static unsafe std.dd.iterator* GetVolumeMapEnd(std.dd* _this, std.dd.iterator* result)
    {
        *(int*)((nint)result + 4) = *(int*)((nint)_this + 4);
        *(int*)result = (int)_this;
        return result;
    }

    internal static unsafe std.dd.iterator* IncrementVolumeMapIterator(std.dd.iterator* _this)
    {
        // Moves the iterator through adw on its const_iterator view.
        adw((std.dd.const_iterator*)_this);
        return _this;
    }

    /// <summary>
    /// The vector in the entry starts at offset 8, right after the 8-byte key.
    /// </summary>
    internal static unsafe void DestroyVolumeMapEntry(std.dy* _this)
    {
        ClearVolumeInfoVector((std.dq*)((nint)_this + 8));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocateVolumeInfoVector(std.dq* _this, uint _Capacity)
    {
        *(int*)((nint)_this + 4) = 0;
        *(int*)((nint)_this + 8) = 0;
        *(int*)((nint)_this + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (76695844u < _Capacity)
        {
            acs();
        }
        CVolumeInfo* first = act((std.dz*)_this, _Capacity);
        *(int*)((nint)_this + 4) = (int)first;
        *(int*)((nint)_this + 8) = (int)first;
        *(int*)((nint)_this + 12) = (int)_Capacity * 56 + (int)first;
        return true;
    }

    /// <summary>
    /// Calls aif on the start of each 56-byte element in [_First, _Last); the storage is not freed.
    /// </summary>
    internal static unsafe void DestroyVolumeInfos(std.dq* _this, CVolumeInfo* _First, CVolumeInfo* _Last)
    {
        CVolumeInfo* current = _First;
        if (_First != _Last)
        {
            do
            {
                aif((std.ad*)current);
                current = (CVolumeInfo*)((nint)current + 56);
            }
            while (current != _Last);
        }
    }

    /// <summary>
    /// Calls aif on each 56-byte element, frees the buffer with delete, and zeroes first, last and
    /// end.
    /// </summary>
    internal static unsafe void ClearVolumeInfoVector(std.dq* _this)
    {
        uint first = (uint)(*(int*)((nint)_this + 4));
        if (first != 0u)
        {
            CVolumeInfo* last = (CVolumeInfo*)(*(int*)((nint)_this + 8));
            CVolumeInfo* current = (CVolumeInfo*)first;
            if (current != last)
            {
                do
                {
                    aif((std.ad*)current);
                    current = (CVolumeInfo*)((nint)current + 56);
                }
                while (current != last);
            }
            delete((void*)(*(int*)((nint)_this + 4)));
        }
        *(int*)((nint)_this + 4) = 0;
        *(int*)((nint)_this + 8) = 0;
        *(int*)((nint)_this + 12) = 0;
    }

    internal static unsafe void DeallocateVolumeInfo(std.dz* _this, CVolumeInfo* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// In this node layout, offsets 0, 4 and 8 hold the links, the 8-byte key sits at 16, the color
    /// byte at 32 and the nil flag at 33.
    /// </summary>
    internal static unsafe sbyte* IdNodeColor(std.ea._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 32);
    }

    internal static unsafe sbyte* IdNodeIsNil(std.ea._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 33);
    }

    internal static unsafe ulong* IdNodeKey(std.ea._Node* _Pnode)
    {
        return (ulong*)((nint)_Pnode + 16);
    }

    internal static unsafe std.ea._Node** IdNodeLeft(std.ea._Node* _Pnode)
    {
        return (std.ea._Node**)_Pnode;
    }

    internal static unsafe std.ea._Node** IdNodeParent(std.ea._Node* _Pnode)
    {
        return (std.ea._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.ea._Node** IdNodeRight(std.ea._Node* _Pnode)
    {
        return (std.ea._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Frees a subtree: the right child is handled by recursion and the left chain by the loop,
    /// with each node passed to delete after its child links have been read. It stops at nodes
    /// whose nil flag at offset 33 is set, so the shared nil node is never freed. Recursion depth
    /// follows the right-hand path.
    /// </summary>
    internal static unsafe void EraseIdNodes(std.cy* _this, std.ea._Node* _Rootnode)
    {
        std.ea._Node* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 33) == 0)
        {
            do
            {
                EraseIdNodes(_this, (std.ea._Node*)(*(int*)((nint)node + 8)));
                node = (std.ea._Node*)(*(int*)node);
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((nint)node + 33) == 0);
        }
    }

    /// <summary>
    /// The head node pointer is at offset 4 of the map. This returns the address of the head's link
    /// at offset 8, and IdMapRoot returns the one at offset 4.
    /// </summary>
    internal static unsafe std.ea._Node** IdMapRightmost(std.cy* _this)
    {
        return (std.ea._Node**)(*(int*)((nint)_this + 4) + 8);
    }

    internal static unsafe std.ea._Node** IdMapRoot(std.cy* _this)
    {
        return (std.ea._Node**)(*(int*)((nint)_this + 4) + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessId(std.dm* _this, ulong* _Left, ulong* _Right)
    {
        // Keys are compared as unsigned 64-bit values, so for example 1 comes before
        // 0xFFFFFFFFFFFFFFFF.
        return *_Left < *_Right;
    }

    internal static unsafe void DeallocateIdNode(std.eb* _this, std.ea._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.ec._Node** ValueNodeLeft(std.ec._Node* _Pnode)
    {
        return (std.ec._Node**)_Pnode;
    }

    internal static unsafe std.ec._Node** ValueNodeRight(std.ec._Node* _Pnode)
    {
        return (std.ec._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Same erase pattern as EraseIdNodes, except that the nil flag for these nodes is at offset
    /// 17.
    /// </summary>
    internal static unsafe void EraseValueNodes(std.dk* _this, std.ec._Node* _Rootnode)
    {
        std.ec._Node* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 17) == 0)
        {
            do
            {
                EraseValueNodes(_this, (std.ec._Node*)(*(int*)((nint)node + 8)));
                node = (std.ec._Node*)(*(int*)node);
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((nint)node + 17) == 0);
        }
    }

    internal static unsafe std.ec._Node** ValueSetRoot(std.dk* _this)
    {
        return (std.ec._Node**)(*(int*)((nint)_this + 4) + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IdMapIteratorsEqual(std.cy.const_iterator* _this, std.cy.const_iterator* _Right)
    {
        uint container = (uint)(*(int*)_this);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_this + 4) == *(int*)((nint)_Right + 4);
    }

    internal static unsafe std.ea._Node* GetIdMapNode(std.cy.const_iterator* _this)
    {
        return (std.ea._Node*)(*(int*)((nint)_this + 4));
    }

    /// <summary>
    /// Gets the head node from adj and sets the count to 0. DestroyList frees that head, so the two
    /// calls must be paired.
    /// </summary>
    internal static unsafe std.cl* InitializeList(std.cl* _this)
    {
        *(int*)((nint)_this + 4) = (int)adj(_this);
        *(int*)((nint)_this + 8) = 0;
        return _this;
    }

    /// <summary>
    /// Calls ady, then frees the head node and clears its pointer, so the list must not be used
    /// afterwards until it is initialized again.
    /// </summary>
    internal static unsafe void DestroyList(std.cl* _this)
    {
        ady(_this);
        delete((void*)(*(int*)((nint)_this + 4)));
        *(int*)((nint)_this + 4) = 0;
    }

    internal static unsafe void DeallocateListNode(std.ee* _this, std.ed._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.ef._Node** StringNodeLeft(std.ef._Node* _Pnode)
    {
        return (std.ef._Node**)_Pnode;
    }

    internal static unsafe std.ef._Node** StringNodeRight(std.ef._Node* _Pnode)
    {
        return (std.ef._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe std.ef._Node** StringSetRoot(std.dl* _this)
    {
        return (std.ef._Node**)(*(int*)((nint)_this + 4) + 4);
    }

    /// <summary>
    /// In this node layout the color byte is at offset 40, the nil flag at 41 and the key at 16.
    /// </summary>
    internal static unsafe sbyte* VolumeNodeColor(std.eg._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 40);
    }

    internal static unsafe sbyte* VolumeNodeIsNil(std.eg._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 41);
    }

    internal static unsafe ulong* VolumeNodeKey(std.eg._Node* _Pnode)
    {
        return (ulong*)((nint)_Pnode + 16);
    }

    internal static unsafe std.eg._Node** VolumeNodeLeft(std.eg._Node* _Pnode)
    {
        return (std.eg._Node**)_Pnode;
    }

    internal static unsafe std.eg._Node** VolumeNodeParent(std.eg._Node* _Pnode)
    {
        return (std.eg._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.eg._Node** VolumeNodeRight(std.eg._Node* _Pnode)
    {
        return (std.eg._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe std.eg._Node** VolumeMapRightmost(std.dd* _this)
    {
        return (std.eg._Node**)(*(int*)((nint)_this + 4) + 8);
    }

    internal static unsafe std.eg._Node** VolumeMapRoot(std.dd* _this)
    {
        return (std.eg._Node**)(*(int*)((nint)_this + 4) + 4);
    }

    internal static unsafe void DeallocateVolumeNode(std.eh* _this, std.eg._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The value pair starts at offset 16 of the node, and its vector at offset 8 of the pair, so
    /// it is cleared in place; the node itself is not freed.
    /// </summary>
    internal static unsafe void DestroyVolumeNodeValue(std.eh* _this, std.eg._Node* _Ptr)
    {
        std.dy* value = (std.dy*)((nint)_Ptr + 16);
        ClearVolumeInfoVector((std.dq*)((nint)value + 8));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VolumeMapIteratorsEqual(std.dd.const_iterator* _this, std.dd.const_iterator* _Right)
    {
        uint container = (uint)(*(int*)_this);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_this + 4) == *(int*)((nint)_Right + 4);
    }

    internal static unsafe std.eg._Node* GetVolumeMapNode(std.dd.const_iterator* _this)
    {
        return (std.eg._Node*)(*(int*)((nint)_this + 4));
    }

    internal static unsafe ulong* GetIdEntryKey(std.dw* _Val)
    {
        return (ulong*)_Val;
    }

    internal static unsafe sbyte* ValueNodeColor(std.ec._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 16);
    }

    internal static unsafe std.ec._Node** ValueNodeParent(std.ec._Node* _Pnode)
    {
        return (std.ec._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe void DeallocateValueNode(std.ej* _this, std.ec._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Moves the iterator through aee on its const_iterator view.
    /// </summary>
    internal static unsafe std.cy.iterator* DecrementIdMapIterator(std.cy.iterator* _this)
    {
        aee((std.cy.const_iterator*)_this);
        return _this;
    }

    internal static unsafe sbyte* StringNodeColor(std.ef._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 40);
    }

    internal static unsafe std.ef._Node** StringNodeParent(std.ef._Node* _Pnode)
    {
        return (std.ef._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe void DeallocateStringNode(std.ek* _this, std.ef._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe ulong* GetVolumeEntryKey(std.dy* _Val)
    {
        return (ulong*)_Val;
    }

    internal static unsafe std.dd.iterator* DecrementVolumeMapIterator(std.dd.iterator* _this)
    {
        aej((std.dd.const_iterator*)_this);
        return _this;
    }

    /// <summary>
    /// Same erase pattern as EraseIdNodes, but each node's value at offset 12 is passed to aif
    /// before the node is deleted, and the nil flag is at offset 41.
    /// </summary>
    internal static unsafe void EraseStringNodes(std.dl* _this, std.ef._Node* _Rootnode)
    {
        std.ef._Node* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 41) == 0)
        {
            do
            {
                EraseStringNodes(_this, (std.ef._Node*)(*(int*)((nint)node + 8)));
                node = (std.ef._Node*)(*(int*)node);
                aif((std.ad*)((nint)_Rootnode + 12));
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((nint)node + 41) == 0);
        }
    }

    /// <summary>
    /// Same erase pattern, but each node's vector at offset 24 (value at 16 plus 8) is cleared
    /// first so its buffer is freed along with the node.
    /// </summary>
    internal static unsafe void EraseVolumeNodes(std.dd* _this, std.eg._Node* _Rootnode)
    {
        std.eg._Node* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 41) == 0)
        {
            do
            {
                EraseVolumeNodes(_this, (std.eg._Node*)(*(int*)((nint)node + 8)));
                node = (std.eg._Node*)(*(int*)node);
                std.dy* value = (std.dy*)((nint)_Rootnode + 16);
                ClearVolumeInfoVector((std.dq*)((nint)value + 8));
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((nint)node + 41) == 0);
        }
    }

    /// <summary>
    /// Copies forward element by element with aig, keeping a fixed distance between source and
    /// destination. It returns _Dest + count × 28; for example, 3 elements return _Dest + 84.
    /// </summary>
    internal static unsafe std.ad* CopyStrings(std.ad* _First, std.ad* _Last, std.ad* _Dest)
    {
        std.ad* result = (std.ad*)(((nint)_Last - (nint)_First) / 28 * 28 + (nint)_Dest);
        std.ad* current = _First;
        if (_First != _Last)
        {
            int offset = (int)((nint)_Dest - (nint)_First);
            do
            {
                aig((std.ad*)(offset + (nint)current), current);
                current = (std.ad*)((nint)current + 28);
            }
            while (current != _Last);
        }
        return result;
    }

    /// <summary>
    /// Writes copies of *_Val into every 56-byte slot: aig copies the first 28 bytes, then the
    /// fields at offsets 28, 32, 40, 48 and 52 are copied directly. The two bytes at 30–31 are not
    /// written.
    /// </summary>
    internal static unsafe void FillVolumeInfos(CVolumeInfo* _First, CVolumeInfo* _Last, CVolumeInfo* _Val)
    {
        if (_First != _Last)
        {
            CVolumeInfo* field28 = (CVolumeInfo*)((nint)_Val + 28);
            CVolumeInfo* field32 = (CVolumeInfo*)((nint)_Val + 32);
            CVolumeInfo* field40 = (CVolumeInfo*)((nint)_Val + 40);
            CVolumeInfo* field48 = (CVolumeInfo*)((nint)_Val + 48);
            CVolumeInfo* field52 = (CVolumeInfo*)((nint)_Val + 52);
            do
            {
                aig((std.ad*)_First, (std.ad*)_Val);
                *(short*)((nint)_First + 28) = *(short*)field28;
                *(long*)((nint)_First + 32) = *(long*)field32;
                *(long*)((nint)_First + 40) = *(long*)field40;
                *(int*)((nint)_First + 48) = *(int*)field48;
                *(int*)((nint)_First + 52) = *(int*)field52;
                _First = (CVolumeInfo*)((nint)_First + 56);
            }
            while (_First != _Last);
        }
    }

    /// <summary>
    /// Builds a copy through vw. A null target builds nothing, and a throw from vw reaches the
    /// empty delete overload without releasing storage.
    /// </summary>
    internal static unsafe void ConstructVolumeInfo(std.dz* _this, CVolumeInfo* _Ptr, CVolumeInfo* _Val)
    {
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
                return;
            }
            vw(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// The three tag parameters only pick this overload and are never read. It copies each element
    /// the same way as FillVolumeInfos and returns the destination position just past the last
    /// element written.
    /// </summary>
    internal static unsafe CVolumeInfo* CopyVolumeInfos(CVolumeInfo* _First, CVolumeInfo* _Last, CVolumeInfo* _Dest, std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        if (_First != _Last)
        {
            do
            {
                aig((std.ad*)_Dest, (std.ad*)_First);
                *(short*)((nint)_Dest + 28) = *(short*)((nint)_First + 28);
                *(long*)((nint)_Dest + 32) = *(long*)((nint)_First + 32);
                *(long*)((nint)_Dest + 40) = *(long*)((nint)_First + 40);
                *(int*)((nint)_Dest + 48) = *(int*)((nint)_First + 48);
                *(int*)((nint)_Dest + 52) = *(int*)((nint)_First + 52);
                _Dest = (CVolumeInfo*)((nint)_Dest + 56);
                _First = (CVolumeInfo*)((nint)_First + 56);
            }
            while (_First != _Last);
        }
        return _Dest;
    }

    /// <summary>
    /// Moves both pointers back by 56 before each copy and stops when _Last reaches _First. It
    /// returns the new start of the destination, so a destination range that overlaps the source
    /// further along is filled without overwriting source elements that are still needed.
    /// </summary>
    internal static unsafe CVolumeInfo* CopyVolumeInfosBackward(CVolumeInfo* _First, CVolumeInfo* _Last, CVolumeInfo* _Dest, std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        if (_First != _Last)
        {
            do
            {
                _Last = (CVolumeInfo*)((nint)_Last - 56);
                _Dest = (CVolumeInfo*)((nint)_Dest - 56);
                aig((std.ad*)_Dest, (std.ad*)_Last);
                *(short*)((nint)_Dest + 28) = *(short*)((nint)_Last + 28);
                *(long*)((nint)_Dest + 32) = *(long*)((nint)_Last + 32);
                *(long*)((nint)_Dest + 40) = *(long*)((nint)_Last + 40);
                *(int*)((nint)_Dest + 48) = *(int*)((nint)_Last + 48);
                *(int*)((nint)_Dest + 52) = *(int*)((nint)_Last + 52);
            }
            while (_Last != _First);
        }
        return _Dest;
    }

    /// <summary>
    /// Returns true only when s1 sorts before s2, comparing signed bytes: for "ab" and "ac" it
    /// returns true, for "ab" and "ab" the loop reaches the terminator and returns false, and for
    /// "a" and "ab" the 0 at s1[1] is below 'b' and it returns true. Bytes 0x80 and above are
    /// negative and sort before ASCII.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessName(ltstr* _this, sbyte* s1, sbyte* s2)
    {
        sbyte left = *s1;
        sbyte right = *s2;
        sbyte* p = s2;
        if (left >= right)
        {
            // Reads s1 through the distance between the two pointers, so a single pointer p steps
            // through both strings together.
            int offset = (int)((nint)s1 - (nint)s2);
            do
            {
                if (left > right || left == 0)
                {
                    return false;
                }
                p = p + 1;
                left = *(sbyte*)(offset + (nint)p);
                right = *p;
            }
            while (left >= right);
        }
        return true;
    }

    /// <summary>
    /// Same comparison as LessName but over signed 16-bit units, so characters at 0x8000 and above
    /// sort before all others.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessWideName(ltwstr* _this, char* s1, char* s2)
    {
        short left = *(short*)s1;
        short right = *(short*)s2;
        char* p = s2;
        if (left >= right)
        {
            int offset = (int)((nint)s1 - (nint)s2);
            do
            {
                if (left > right || left == 0)
                {
                    return false;
                }
                p = p + 1;
                left = *(short*)(offset + (nint)p);
                right = *(short*)p;
            }
            while (left >= right);
        }
        return true;
    }

    /// <summary>
    /// In this node layout, the string pointer value is at offset 12, the color byte at 20 and the
    /// nil flag at 21.
    /// </summary>
    internal static unsafe sbyte** NameNodeValue(std.et._Node* _Pnode)
    {
        return (sbyte**)((nint)_Pnode + 12);
    }

    /// <summary>
    /// End iterator built from the head node pointer at offset 4.
    /// </summary>
    internal static unsafe std.ep.iterator* GetNameSetEnd(std.ep* _this, std.ep.iterator* result)
    {
        *(int*)((nint)result + 4) = *(int*)((nint)_this + 4);
        *(int*)result = (int)_this;
        return result;
    }

    internal static unsafe char** WideNameNodeValue(std.ev._Node* _Pnode)
    {
        return (char**)((nint)_Pnode + 12);
    }

    /// <summary>
    /// End iterator built from the head node pointer at offset 4.
    /// </summary>
    internal static unsafe std.eq.iterator* GetWideNameSetEnd(std.eq* _this, std.eq.iterator* result)
    {
        *(int*)((nint)result + 4) = *(int*)((nint)_this + 4);
        *(int*)result = (int)_this;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NameSetIteratorsEqual(std.ep.const_iterator* _this, std.ep.const_iterator* _Right)
    {
        uint container = (uint)(*(int*)_this);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_this + 4) == *(int*)((nint)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WideNameSetIteratorsEqual(std.eq.const_iterator* _this, std.eq.const_iterator* _Right)
    {
        uint container = (uint)(*(int*)_this);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_this + 4) == *(int*)((nint)_Right + 4);
    }

    internal static unsafe sbyte* NameNodeIsNil(std.et._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }

    internal static unsafe std.et._Node** NameNodeLeft(std.et._Node* _Pnode)
    {
        return (std.et._Node**)_Pnode;
    }

    internal static unsafe std.et._Node** NameNodeParent(std.et._Node* _Pnode)
    {
        return (std.et._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.et._Node** NameNodeRight(std.et._Node* _Pnode)
    {
        return (std.et._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe sbyte** GetNarrowStringPointer(std.eu* _Val)
    {
        return (sbyte**)_Val;
    }

    internal static unsafe void DeallocateNameNode(std.ey* _this, std.et._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe sbyte* WideNameNodeIsNil(std.ev._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }

    internal static unsafe std.ev._Node** WideNameNodeRight(std.ev._Node* _Pnode)
    {
        return (std.ev._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe char** GetWideStringPointer(std.ew* _Val)
    {
        return (char**)_Val;
    }

    internal static unsafe std.ep.iterator* IncrementNameSetIterator(std.ep.iterator* _this)
    {
        // Moves the iterator through ahn on its const_iterator view.
        ahn((std.ep.const_iterator*)_this);
        return _this;
    }

    internal static unsafe std.eq.iterator* IncrementWideNameSetIterator(std.eq.iterator* _this)
    {
        // Moves the iterator through ahp on its const_iterator view.
        ahp((std.eq.const_iterator*)_this);
        return _this;
    }

    internal static unsafe sbyte* NameNodeColor(std.et._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }

    internal static unsafe std.et._Node** NameSetRoot(std.ep* _this)
    {
        return (std.et._Node**)(*(int*)((nint)_this + 4) + 4);
    }

    internal static unsafe sbyte* WideNameNodeColor(std.ev._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }

    internal static unsafe std.ev._Node** WideNameNodeLeft(std.ev._Node* _Pnode)
    {
        return (std.ev._Node**)_Pnode;
    }

    internal static unsafe std.ev._Node** WideNameNodeParent(std.ev._Node* _Pnode)
    {
        return (std.ev._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.ev._Node** WideNameSetRoot(std.eq* _this)
    {
        return (std.ev._Node**)(*(int*)((nint)_this + 4) + 4);
    }

    internal static unsafe void DeallocateWideNameNode(std.fa* _this, std.ev._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Same erase pattern as EraseIdNodes, with the nil flag at offset 21. Only the nodes are
    /// freed; the strings they point to are left alone.
    /// </summary>
    internal static unsafe void EraseNameNodes(std.ep* _this, std.et._Node* _Rootnode)
    {
        std.et._Node* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                EraseNameNodes(_this, (std.et._Node*)(*(int*)((nint)node + 8)));
                node = (std.et._Node*)(*(int*)node);
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((nint)node + 21) == 0);
        }
    }

    /// <summary>
    /// Usable capacity is 90% of each disk, reduced further by pw percent, multiplied by the number
    /// of data disks. Integer division truncates at each step; for example, a capacity of 150
    /// becomes 90 at the first step.
    /// </summary>
    internal static ulong GetUsableCapacity(ulong diskCapacity, int diskCount, int raidGroupCount, short raidType)
    {
        ulong capacityPerDisk;
        ulong rightSizedCapacity = diskCapacity / 100UL * 90UL;
        // When pw is 0, vj is called before pw is used in the calculation below.
        if (Module1.pw == 0)
        {
            vj();
        }
        // Example: a capacity of 1000 gives 900, and with pw 10 each disk gives 90 × 9 = 810.
        capacityPerDisk = (ulong)(100 - Module1.pw) * (rightSizedCapacity / 100UL);
        // raidType 1 takes away one parity disk per group; any other type takes away two. For
        // example, 14 disks in 2 groups of type 2 leave 10 data disks, so with 810 per disk the
        // result is 8100.
        if (raidType == 1)
        {
            diskCount = diskCount - raidGroupCount;
        }
        else
        {
            diskCount = raidGroupCount * -2 + diskCount;
        }
        return (ulong)diskCount * capacityPerDisk;
    }
}
