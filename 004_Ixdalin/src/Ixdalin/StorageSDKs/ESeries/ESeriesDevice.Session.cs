using System;
using ArraySdk;

namespace Ixdalin.StorageSDKs.ESeries
{
	/// <summary>
	/// The calls that reach the array through the client's session; each returns false when the
	/// array refused or could not be reached, and getLastError() then says why.
	/// </summary>
	public partial class ESeriesDevice
	{
		private string m_lastError = "";

		/// <summary>
		/// Opens a session to the array at ip and checks the configuration password.
		/// </summary>
		public unsafe bool connect(string ip, string password)
		{
			this.m_ip = ip;
			this.m_password = password;
			try
			{
				ArraySession session = ArrayNetwork.Open(ip);
				try
				{
					session.Login(password);
				}
				catch
				{
					session.Close();
					throw;
				}
				Module1.Connect(this.m_client, session);
				return true;
			}
			catch (ArrayException e)
			{
				this.m_lastError = e.Message;
				return false;
			}
		}

		public string getLastError()
		{
			return this.m_lastError;
		}

		private unsafe bool call(Action<ArraySession> action)
		{
			try
			{
				action(Module1.Session(this.m_client));
				return true;
			}
			catch (ArrayException e)
			{
				this.m_lastError = e.Message;
				return false;
			}
		}

		/// <summary>
		/// The array's management and iSCSI host ports; reread first reads the array's state anew.
		/// </summary>
		public bool getPortInformation(out PortResult result, bool reread)
		{
			PortResult ports = new PortResult();
			bool ok = this.call(delegate(ArraySession session)
			{
				if (reread)
				{
					session.ReadState();
				}
				ports.mgmtPort = session.GetPorts(false).ConvertAll(port => new ManagementInterface
				{
					channel = port.Channel, linkStatus = port.LinkStatus, interfaceName = port.InterfaceName, @alias = port.Alias,
					ip = port.Ip, subnetMask = port.SubnetMask, gatewayip = port.Gateway, ipv4Enabled = port.Ipv4Enabled, ipv6Enabled = port.Ipv6Enabled
				});
				ports.iscsiPort = session.GetPorts(true).ConvertAll(port => new ISCSIInterface
				{
					channel = port.Channel, linkStatus = port.LinkStatus, currentInterfaceSpeed = port.CurrentSpeed, maximumInterfaceSpeed = port.MaximumSpeed,
					ip = port.Ip, subnetMask = port.SubnetMask, gatewayip = port.Gateway, ipv4Enabled = port.Ipv4Enabled, ipv6Enabled = port.Ipv6Enabled
				});
			});
			result = ok ? ports : null;
			return ok;
		}

		public bool setStorageArrayName(string name)
		{
			return this.call(session => session.Name = name);
		}

		public bool setStorageArrayPassword(string current, string password)
		{
			bool ok = this.call(session => session.SetPassword(current, password));
			if (ok)
			{
				this.m_password = password;
			}
			return ok;
		}

		/// <summary>Applies the port's IPv4 address, subnet mask and gateway to that port of the array.</summary>
		public bool setManagementPort(ManagementInterface port)
		{
			return this.call(session => session.SetPort(false, port.channel, port.ip, port.subnetMask, port.gatewayip));
		}

		public bool setIscsiPort(ISCSIInterface port)
		{
			return this.call(session => session.SetPort(true, port.channel, port.ip, port.subnetMask, port.gatewayip));
		}

		/// <summary>Runs the array's self test.</summary>
		public bool test()
		{
			return this.call(session => session.SelfTest());
		}
	}
}
