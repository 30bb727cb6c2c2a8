/*
 * 28-byte sequential value type standing for a native class. Assign passes both pointers to
 * Module1.aqt, and Release passes the target to Module1.aqu, with no managed logic of its own.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 28), DebugInfoInPDB, MiscellaneousBits(64), UnsafeValueType, NativeCppClass]
	public struct NativeBuffer
	{
		[SpecialName]
		public static unsafe void Assign(NativeBuffer* target, NativeBuffer* source)
		{
			Module1.aqt(target, source);
		}

		[SpecialName]
		public static unsafe void Release(NativeBuffer* target)
		{
			Module1.aqu(target);
		}
	}
}
