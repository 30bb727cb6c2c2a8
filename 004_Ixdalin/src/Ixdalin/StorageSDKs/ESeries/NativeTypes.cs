using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ixdalin.StorageSDKs.ESeries
{
	/// <summary>
	/// The native client of one array: at offset 12 the pointer to its session block (whose offset
	/// 16 holds the open connection, or null), at offset 144 the dual-controller byte.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 148), NativeCppClass]
	internal struct Client
	{
	}

	/// <summary>
	/// The native discovery object that an ESeriesDiscoverer holds.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
	internal struct DiscoverArrays
	{
	}

	/// <summary>
	/// Native setup settings: RAID level, volume size in MB and hot-spare count, as SetupSettings.toC
	/// writes them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
	public struct CSetupSettings
	{
	}
}
