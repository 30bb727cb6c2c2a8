/*
 * Setup parameters that toC writes into a native CSetupSettings as three consecutive 32-bit ints.
 */
using System.Runtime.InteropServices;

namespace Ixdalin.StorageSDKs.ESeries
{
	public class SetupSettings
	{
		public SetupSettings([MarshalAs(UnmanagedType.U1)] bool isRaid5, uint volSizeMB, uint spareCount)
		{
			this.m_raid5 = isRaid5;
			this.m_volumeSizeMB = volSizeMB;
			this.m_hotSpareCount = spareCount;
		}

		public unsafe CSetupSettings* toC(CSetupSettings* t)
		{
			int level;
			// RAID level is 5 when m_raid5 is true and 6 otherwise. For example, new
			// SetupSettings(false, 2048, 1) writes 6, 2048 and 1 at offsets 0, 4 and 8; the uint
			// fields are cast to int unchecked.
			if (!this.m_raid5)
			{
				level = 6;
			}
			else
			{
				level = 5;
			}
			int raidLevel = level;
			*(int*)t = raidLevel;
			*(int*)((byte*)t + 4) = (int)this.m_volumeSizeMB;
			*(int*)((byte*)t + 8) = (int)this.m_hotSpareCount;
			return t;
		}

		public bool m_raid5;

		public uint m_volumeSizeMB;

		public uint m_hotSpareCount;
	}
}
