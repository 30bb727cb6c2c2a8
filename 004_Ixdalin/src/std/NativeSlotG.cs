/*
 * Native class marker with no fields; its Assign body is empty, so calling it changes nothing.
 */
using Microsoft.VisualC;
using std;
using System.Runtime.CompilerServices;

namespace std
{
	[MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
	internal struct NativeSlotG
	{
		[SpecialName]
		public static unsafe void Assign(NativeSlotG* target, NativeSlotG* source)
		{
		}
	}
}
