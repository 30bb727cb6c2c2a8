/*
 * Record of an array's free and used capacity, name, serial numbers, LUN count, drive and
 * hot-spare counts, RAID state and configuration flags, all as public fields with no logic.
 */
using System.Collections.Generic;
using Microsoft.VisualC;

namespace Ixdalin.StorageSDKs.ESeries
{
	public class ESeriesIscsiStorageSystem
	{
		public uint m_freeCapacityMB;

		public uint m_usedCapacityMB;

		public string m_name;

		public List<string> m_serialNrs;

		public uint m_nrLuns;

		/// <summary>
		/// Both keys and values are uint; their meaning is set by whatever code fills the
		/// dictionary.
		/// </summary>
		public Dictionary<uint, uint> m_nrAvailableDrives;

		public Dictionary<uint, uint> m_nrHotSpares;

		public uint m_maxHotSpares;

		public short m_raidState;

		public bool m_isConfigurable;

		public bool m_multiCtrlOnOneVG;
	}
}
