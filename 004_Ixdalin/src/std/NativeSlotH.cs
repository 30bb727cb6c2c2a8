/*
 * Native class marker with no fields; its Assign body is empty and changes nothing.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace std
{
	[MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass]
	internal struct NativeSlotH
	{
		[SpecialName]
		public static unsafe void Assign(NativeSlotH* target, NativeSlotH* source)
		{
		}
	}
}
