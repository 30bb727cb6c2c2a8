/*
 * Groups the management and iSCSI port lists returned through getPortInformation.
 */
using System.Collections.Generic;

namespace Ixdalin.StorageSDKs.ESeries
{
	public class PortResult
	{
		public PortResult()
		{
		}

		public List<ManagementInterface> mgmtPort;

		public List<ISCSIInterface> iscsiPort;
	}
}
