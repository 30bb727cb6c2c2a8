using System.Collections.Generic;
using ArraySdk;

namespace Ixdalin.StorageSDKs.ESeries
{
	public partial class ESeriesDiscoverer
	{
		private string m_lastError = "";

		public unsafe ESeriesDiscoverer()
		{
			this.m_da = (DiscoverArrays*)Module1.@new(4U);
		}

		/// <summary>
		/// Every array that answers on this network, at most maxArrays of them, or null when the
		/// search failed; getLastError() then says why.
		/// </summary>
		public unsafe List<DiscoveredStorage> discoverArrays(int maxArrays)
		{
			if (this.m_da == null)
			{
				this.m_lastError = "The discoverer has been released.";
				return null;
			}
			try
			{
				List<DiscoveredStorage> found = new List<DiscoveredStorage>();
				foreach (StorageArray array in ArrayNetwork.Discover())
				{
					if (found.Count == maxArrays)
					{
						break;
					}
					found.Add(new DiscoveredStorage
					{
						ip = array.Ip, ipv6 = array.Ipv6, userlabel = array.Name,
						ipv4ConnectionPossible = ArrayNetwork.Answers(array.Ip),
						ipv6ConnectionPossible = ArrayNetwork.Answers(array.Ipv6)
					});
				}
				return found;
			}
			catch (ArrayException e)
			{
				this.m_lastError = e.Message;
				return null;
			}
		}

		public string getLastError()
		{
			return this.m_lastError;
		}

		/// <summary>Frees the native discovery object.</summary>
		private unsafe void auy()
		{
			if (this.m_da != null)
			{
				Module1.delete(this.m_da);
			}
			this.m_da = null;
		}
	}
}
