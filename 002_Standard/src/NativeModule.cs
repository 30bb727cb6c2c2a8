using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Standard;
using vj_generic;

namespace vj_generic
{
    /// <summary>
    /// The native generic wrapper: one 32-bit value, zero once constructed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
    internal struct GenericWrapper
    {
    }
}

/// <summary>
/// This assembly's native side, written in managed code: native memory comes from the process
/// heap and goes back to it.
/// </summary>
internal static class NativeModule
{
    internal static unsafe void* @new(uint size)
    {
        return Marshal.AllocHGlobal((int)size).ToPointer();
    }

    internal static unsafe void delete(void* pointer)
    {
        Marshal.FreeHGlobal(new IntPtr(pointer));
    }

    internal static unsafe GenericWrapper* ConstructGenericWrapper(GenericWrapper* wrapper)
    {
        *(int*)wrapper = 0;
        return wrapper;
    }

    internal static unsafe void DestroyGenericWrapper(GenericWrapper* wrapper)
    {
        *(int*)wrapper = 0;
    }

    internal static unsafe void NativeAssign(NativeAssignable* target, NativeAssignable* source)
    {
        *target = *source;
    }

    internal static unsafe void NativeCopy(NativeCopyable* target, NativeCopyable* source)
    {
        *target = *source;
    }
}
