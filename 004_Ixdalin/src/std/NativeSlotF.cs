/*
 * Native class marker with no fields; its Assign body is empty and changes nothing.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace std
{
	[NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
	internal struct NativeSlotF
	{
		[SpecialName]
		public static unsafe void Assign(NativeSlotF* target, NativeSlotF* source)
		{
		}
	}
}
