/*
 * Native class marker with no declared size or fields; its Assign body is empty, so calling it
 * changes nothing.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace std
{
	[MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass]
	internal struct NativeMarker
	{
		[SpecialName]
		public static unsafe void Assign(NativeMarker* target, NativeMarker* source)
		{
		}
	}
}
