/*
 * Data holder for one iSCSI port: channel, link status, current, maximum and supported speeds,
 * IPv4 address settings and IP-version flags.
 */
using System.Collections.Generic;

namespace Ixdalin.StorageSDKs.ESeries
{
	public class ISCSIInterface
	{
		public ISCSIInterface()
		{
		}

		public int channel;

		public int linkStatus;

		public int currentInterfaceSpeed;

		public int maximumInterfaceSpeed;

		public List<int> supportedInterfaceSpeeds;

		public string ip;

		public string subnetMask;

		public string gatewayip;

		public bool ipv4Enabled;

		public bool ipv6Enabled;
	}
}
