/*
 * A single process-wide GenericClient owns a native GenericWrapper. Its private constructor
 * allocates the memory through NativeModule, builds the wrapper in place, and frees the memory if
 * building throws. Dispose runs the wrapper's native teardown, frees the memory and clears the
 * pointer. The Standard structs pass pointer assignment on to native assign and copy routines.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using vj_generic;
[assembly: AssemblyVersion("0.0.0.0")]
namespace Standard
{
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeAssignable
    {
        /// <summary>
        /// Delegates to NativeModule.NativeAssign, so both pointers must address valid native
        /// objects.
        /// </summary>
        [SpecialName]
        public unsafe static void Assign(NativeAssignable* target, NativeAssignable* source)
        {
            NativeModule.NativeAssign(target, source);
        }
    }
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeCopyable
    {
        [SpecialName]
        public unsafe static void Assign(NativeCopyable* target, NativeCopyable* source)
        {
            NativeModule.NativeCopy(target, source);
        }
    }
}
namespace vj_genericnet
{
    public partial class GenericClient : IDisposable
    {
        /// <summary>
        /// Created eagerly on first use of the type; instance() always hands back this same object.
        /// </summary>
        private static GenericClient m_instance = new GenericClient();

        private unsafe GenericWrapper* m_genericWrapper;

        public static GenericClient instance()
        {
            return m_instance;
        }

        private unsafe GenericClient()
        {
            // If the allocation returns null, no wrapper is constructed and m_genericWrapper stays
            // null instead of throwing.
            GenericWrapper* ptr = (GenericWrapper*)NativeModule.@new(4u);
            bool ok = false;
            GenericWrapper* wrapper;
            try
            {
                if (ptr != null)
                {
                    wrapper = NativeModule.ConstructGenericWrapper(ptr);
                }
                else
                {
                    wrapper = null;
                }
                ok = true;
            }
            finally
            {
                // ok is still false only when ConstructGenericWrapper threw, so the raw allocation
                // is released before the exception propagates.
                if (!ok)
                {
                    NativeModule.delete((void*)ptr);
                }
            }
            m_genericWrapper = wrapper;
        }

        private unsafe static string CharToString(sbyte* text)
        {
            return new string(text);
        }

        /// <summary>
        /// With disposing false nothing is released; the wrapper is torn down only through the
        /// explicit Dispose path.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DestroyWrapper();
            }
        }

        private unsafe void DestroyWrapper()
        {
            GenericWrapper* wrapper = m_genericWrapper;
            if (wrapper != null)
            {
                NativeModule.DestroyGenericWrapper(wrapper);
                NativeModule.delete((void*)wrapper);
            }
            // Clearing the pointer makes a second Dispose a no-op rather than destroying the same
            // memory twice.
            m_genericWrapper = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
