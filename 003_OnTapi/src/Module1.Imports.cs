/*
 * Gives Module1 static fields pinned in memory and native entry points in MSVCR80.dll. Every
 * import carries the same attribute set: the C calling convention, last-error capture, no security
 * stack walk and an unmanaged implementation. Parameters and results are raw pointers to the empty
 * structs in NativeTypes.cs, plain integers, booleans carried as one byte, or objects. The
 * pointers and integers cross as they are, without conversion.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// The C and C++ runtime functions (startup, exit lists, STL internals) and the fields that
/// Module1 uses and its file does not declare, declared as the file declares its others.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps this static field at one address for its whole lifetime, so a
    /// native pointer taken to it stays valid while the garbage collector moves other data.
    /// </summary>
    [FixedAddressValueType]
    internal static bool fw;
    [FixedAddressValueType]
    internal static bool fy;
    [FixedAddressValueType]
    internal static int fz;
    [FixedAddressValueType]
    internal static bool gc;
    [FixedAddressValueType]
    internal static uint gg;
    /// <summary>
    /// The attribute fixes where this pointer variable lives, not the memory it points to; whatever
    /// it points at must stay in place by other means.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* gh;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* gi;
    [FixedAddressValueType]
    internal static int pw;
    /// <summary>
    /// Like the fields above, this is a blittable integer, so native code can read and write it
    /// through its fixed address with no marshaling.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __native_dllmain_reason;
    [FixedAddressValueType]
    internal static uint __native_vcclrit_reason;
    [FixedAddressValueType]
    internal static int __native_startup_state;

    /// <summary>
    /// Cdecl has the caller clear the arguments, as C functions expect. SetLastError makes the
    /// runtime save the Win32 error right after return, for Marshal.GetLastWin32Error.
    /// SuppressUnmanagedCodeSecurity skips the permission stack walk on each call.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public static extern bool rn();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public static extern bool ro();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void rq();

    /// <summary>
    /// The pointer crosses as a bare address with nothing copied, so the struct it names must stay
    /// put for the whole call.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void se(b.LanguageSupport* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void sh();

    /// <summary>
    /// With no MarshalAs, an object parameter is marshaled by the default interop rule, as a COM
    /// VARIANT, not as a managed reference.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void su(object p0);

    /// <summary>
    /// The returned VARIANT is turned into a managed object by the same default rule.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern object sv();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void sw();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void _app_exit_callback();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void _exit_callback();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void uh();

    /// <summary>
    /// The returned pointer comes back as a raw address; the marshaler neither frees nor tracks it.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.ad* uj(std.ag* p0, uint p1);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.ad* aeq(std.ae* p0, std.ad* p1, std.ad* p2, std.ad* p3);

    /// <summary>
    /// All four pointers pass as addresses and the result returns as one, so nothing here is copied
    /// or converted.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern CVolumeInfo* aet(std.dq* p0, CVolumeInfo* p1, CVolumeInfo* p2, CVolumeInfo* p3);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void acs();

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern CVolumeInfo* act(std.dz* p0, uint p1);

    /// <summary>
    /// The iterator types are empty structs, so only the native side knows the layout behind this
    /// address.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void adi(std.cy.const_iterator* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void adw(std.dd.const_iterator* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern std.ed._Node* adj(std.cl* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void ady(std.cl* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void aee(std.cy.const_iterator* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void aej(std.dd.const_iterator* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void ahn(std.ep.const_iterator* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void ahp(std.eq.const_iterator* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void vw(CVolumeInfo* p0, CVolumeInfo* p1);

    /// <summary>
    /// With no parameters and no result, nothing is marshaled; only the last-error capture applies.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    unsafe public static extern void vj();
}
