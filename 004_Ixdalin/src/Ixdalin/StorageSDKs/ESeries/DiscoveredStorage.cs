/*
 * Data holder for one discovered array: IPv4 and IPv6 addresses, user label, and which address
 * family can connect.
 */
namespace Ixdalin.StorageSDKs.ESeries
{
	public class DiscoveredStorage
	{
		public DiscoveredStorage()
		{
		}

		public string ip;

		public string ipv6;

		public string userlabel;

		public bool ipv4ConnectionPossible;

		public bool ipv6ConnectionPossible;
	}
}
