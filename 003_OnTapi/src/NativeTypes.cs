// The native types that Module1 names and nothing defines, in their plainest form: opaque to
// managed code, handled only through pointers by the native half.
#pragma warning disable 0169

namespace std
{
    /// <summary>
    /// Each struct here is empty. Managed code can hold and pass pointers to them, as the imports
    /// do, but cannot reach any field. An empty C# struct has size 1, so pointer arithmetic on
    /// these types steps one byte.
    /// </summary>
    internal struct aa { }
    internal struct ad { }
    internal struct ae { }
    internal struct af { }
    internal struct ag { }
    internal struct bg { }
    internal struct bi { }
    internal struct cl { internal struct cm { } }
    /// <summary>
    /// The nested iterator types exist only so distinct pointer types such as
    /// std.cy.const_iterator* can be named in imports.
    /// </summary>
    internal struct cy { internal struct iterator { } internal struct const_iterator { } }
    internal struct dd { internal struct iterator { } internal struct const_iterator { } }
    internal struct di { }
    internal struct dk { internal struct const_iterator { } }
    internal struct dl { }
    internal struct dm { }
    internal struct dq { }
    internal struct dw { }
    internal struct dy { }
    internal struct dz { }
    /// <summary>
    /// The _Node types likewise let node pointers such as std.ed._Node*, which adj returns, be
    /// written.
    /// </summary>
    internal struct ea { internal struct _Node { } }
    internal struct eb { }
    internal struct ec { internal struct _Node { } }
    internal struct ed { internal struct _Node { } }
    internal struct ee { }
    internal struct ef { internal struct _Node { } }
    internal struct eg { internal struct _Node { } }
    internal struct eh { }
    internal struct ej { }
    internal struct ek { }
    internal struct ep { internal struct iterator { } internal struct const_iterator { } }
    internal struct eq { internal struct iterator { } internal struct const_iterator { } }
    internal struct et { internal struct _Node { } }
    internal struct eu { }
    internal struct ev { internal struct _Node { } }
    internal struct ew { }
    internal struct exception { }
    internal struct ey { }
    internal struct fa { }
    internal struct logic_error { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct forward_iterator_tag { }
}

namespace b
{
    internal struct LanguageSupport { }
    /// <summary>
    /// A class, unlike the others here, so it cannot be the target of a pointer type.
    /// </summary>
    internal class ThisModule { }
    internal static class Progress
    {
        /// <summary>
        /// Initializing is the first and only member, so its value is zero.
        /// </summary>
        internal enum State { Initializing }
    }
}

namespace vcslib
{
    internal struct Mutex { }
    internal struct Condition { }
}

internal struct d { }
internal struct ltstr { }
internal struct ltwstr { }
internal struct CVolumeInfo { }
internal struct Volume { }
internal struct Disk { }
internal struct na_elem_t { }
internal struct na_elem_iter_t { }
internal struct na_server_t { }
internal struct na_style_t { }
internal struct HKEY__ { }
internal struct _iobuf { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _EXCEPTION_POINTERS { }
internal struct _s__ThrowInfo { }
