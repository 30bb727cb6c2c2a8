/*
 * Data holder for one management port: channel, link status, name, alias, IPv4 address settings
 * and IP-version flags.
 */
namespace Ixdalin.StorageSDKs.ESeries
{
	public class ManagementInterface
	{
		public ManagementInterface()
		{
		}

		public int channel;

		public int linkStatus;

		public string interfaceName;

		public string @alias;

		public string ip;

		public string subnetMask;

		public string gatewayip;

		public bool ipv4Enabled;

		public bool ipv6Enabled;
	}
}
