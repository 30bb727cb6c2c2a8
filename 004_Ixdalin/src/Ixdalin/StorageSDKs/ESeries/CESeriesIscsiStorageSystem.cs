/*
 * Value type with a fixed 1104-byte sequential layout standing for a native class; Assign passes
 * target and source pointers unchanged to Module1.akt.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ixdalin.StorageSDKs.ESeries
{
	[StructLayout(LayoutKind.Sequential, Size = 1104), DebugInfoInPDB, MiscellaneousBits(64), UnsafeValueType, NativeCppClass]
	public struct CESeriesIscsiStorageSystem
	{
		[SpecialName]
		public static unsafe void Assign(CESeriesIscsiStorageSystem* target, CESeriesIscsiStorageSystem* source)
		{
			Module1.akt(target, source);
		}
	}
}
