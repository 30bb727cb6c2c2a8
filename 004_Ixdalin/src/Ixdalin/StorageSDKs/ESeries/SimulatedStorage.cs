/*
 * Result holder for a simulated layout: resulting capacity in megabytes and LUN count.
 */
namespace Ixdalin.StorageSDKs.ESeries
{
	public class SimulatedStorage
	{
		public uint m_resultingCapacityMB;

		public uint m_resultingNrLuns;
	}
}
