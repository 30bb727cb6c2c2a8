// Stand-in for the storage arrays and the vendor SDK that reaches them, not the real SDK. Nothing
// goes over the network: the arrays live in this process, loaded from arrays.txt beside the
// program, and keep their changes until it ends. An IPv4 address answers when it lies in
// 127.0.0.0/8, an IPv6 address when it is link-local (fe80::/10) or ::1; no other address answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ArraySdk
{
    /// <summary>What an array or the network refused, in words a user can act on.</summary>
    public class ArrayException : Exception
    {
        public ArrayException(string message) : base(message)
        {
        }
    }

    /// <summary>A management or iSCSI host port and its IPv4 settings.</summary>
    public class ArrayPort
    {
        public int Channel;
        public int LinkStatus;
        public string InterfaceName;
        public string Alias;
        public int CurrentSpeed;
        public int MaximumSpeed;
        public string Ip;
        public string SubnetMask;
        public string Gateway;
        public bool Ipv4Enabled = true;
        public bool Ipv6Enabled;

        internal ArrayPort Copy()
        {
            return (ArrayPort)MemberwiseClone();
        }
    }

    public class StorageArray
    {
        public string Ipv6;
        public string Name;
        public string Password;
        public int Controllers;
        public bool Quiesced;
        public int ControllerResets;
        public List<ArrayPort> ManagementPorts = new List<ArrayPort>();
        public List<ArrayPort> IscsiPorts = new List<ArrayPort>();

        /// <summary>The IPv4 management address: that of the first management port.</summary>
        public string Ip
        {
            get { return ManagementPorts[0].Ip; }
        }

        internal bool AnswersAt(string address)
        {
            if (!ArrayNetwork.Answers(address))
            {
                return false;
            }
            if (SameAddress(address, Ipv6))
            {
                return true;
            }
            return ManagementPorts.Exists(port => SameAddress(address, port.Ip));
        }

        static bool SameAddress(string a, string b)
        {
            IPAddress x, y;
            return IPAddress.TryParse(a, out x) && IPAddress.TryParse(b, out y) && x.Equals(y);
        }
    }

    public static class ArrayNetwork
    {
        static readonly object s_lock = new object();
        static List<StorageArray> s_arrays;

        /// <summary>(Re)loads the arrays from arrays.txt beside the program.</summary>
        public static void Load()
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(ArrayNetwork).Assembly.Location), "arrays.txt");
            if (!File.Exists(file))
            {
                throw new ArrayException("No arrays can be searched for: " + file + " is missing.");
            }
            List<StorageArray> arrays = new List<StorageArray>();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split('\t');
                if (f[0] == "array")
                {
                    arrays.Add(new StorageArray { Ipv6 = f[1], Name = f[2], Password = f[3], Controllers = int.Parse(f[4]) });
                }
                else if (f[0] == "mgmt")
                {
                    arrays[arrays.Count - 1].ManagementPorts.Add(new ArrayPort { Channel = int.Parse(f[1]), LinkStatus = int.Parse(f[2]),
                        InterfaceName = f[3], Alias = f[4], Ip = f[5], SubnetMask = f[6], Gateway = f[7] });
                }
                else if (f[0] == "iscsi")
                {
                    arrays[arrays.Count - 1].IscsiPorts.Add(new ArrayPort { Channel = int.Parse(f[1]), LinkStatus = int.Parse(f[2]),
                        CurrentSpeed = int.Parse(f[3]), MaximumSpeed = int.Parse(f[4]), Ip = f[5], SubnetMask = f[6], Gateway = f[7] });
                }
            }
            lock (s_lock)
            {
                s_arrays = arrays;
            }
        }

        public static List<StorageArray> Arrays
        {
            get
            {
                lock (s_lock)
                {
                    if (s_arrays == null)
                    {
                        Load();
                    }
                    return s_arrays;
                }
            }
        }

        public static bool Answers(string address)
        {
            IPAddress ip;
            if (string.IsNullOrEmpty(address) || !IPAddress.TryParse(address, out ip))
            {
                return false;
            }
            if (ip.AddressFamily == AddressFamily.InterNetwork)
            {
                return ip.GetAddressBytes()[0] == 127;
            }
            return ip.IsIPv6LinkLocal || IPAddress.IPv6Loopback.Equals(ip);
        }

        /// <summary>The arrays that answer on any of their addresses.</summary>
        public static List<StorageArray> Discover()
        {
            return Arrays.FindAll(array => array.AnswersAt(array.Ip) || array.AnswersAt(array.Ipv6));
        }

        public static ArraySession Open(string address)
        {
            StorageArray array = Arrays.Find(a => a.AnswersAt(address));
            if (array == null)
            {
                throw new ArrayException("No disk array answers at " + address + ".");
            }
            return new ArraySession(array, address);
        }
    }

    /// <summary>A management session with one array, opened at one of its addresses.</summary>
    public class ArraySession
    {
        readonly StorageArray m_array;
        readonly string m_address;
        bool m_loggedIn;
        bool m_closed;

        internal ArraySession(StorageArray array, string address)
        {
            m_array = array;
            m_address = address;
        }

        public void Login(string password)
        {
            lock (m_array)
            {
                Check(false);
                if (password != m_array.Password)
                {
                    throw new ArrayException("The configuration password is wrong.");
                }
                m_loggedIn = true;
            }
        }

        public void Close()
        {
            m_closed = true;
        }

        void Check(bool needsLogin)
        {
            if (m_closed || (needsLogin && !m_loggedIn))
            {
                throw new ArrayException("Not connected to the disk array.");
            }
            if (!m_array.AnswersAt(m_address))
            {
                throw new ArrayException("The disk array no longer answers at " + m_address + ".");
            }
        }

        /// <summary>Reads the array's state: its number of controllers.</summary>
        public int ReadState()
        {
            lock (m_array)
            {
                Check(true);
                return m_array.Controllers;
            }
        }

        public string Name
        {
            get
            {
                lock (m_array)
                {
                    Check(true);
                    return m_array.Name;
                }
            }
            set
            {
                lock (m_array)
                {
                    Check(true);
                    if (string.IsNullOrEmpty(value) || value.Trim().Length == 0)
                    {
                        throw new ArrayException("The name of a disk array must not be empty.");
                    }
                    m_array.Name = value;
                }
            }
        }

        public void SetPassword(string current, string password)
        {
            lock (m_array)
            {
                Check(true);
                if (current != m_array.Password)
                {
                    throw new ArrayException("The current password is wrong.");
                }
                m_array.Password = password;
            }
        }

        /// <summary>Copies of the management ports (iscsi false) or the iSCSI host ports.</summary>
        public List<ArrayPort> GetPorts(bool iscsi)
        {
            lock (m_array)
            {
                Check(true);
                return (iscsi ? m_array.IscsiPorts : m_array.ManagementPorts).ConvertAll(port => port.Copy());
            }
        }

        /// <summary>Sets the IPv4 address, subnet mask and gateway of the port on that channel.</summary>
        public void SetPort(bool iscsi, int channel, string ip, string subnetMask, string gateway)
        {
            lock (m_array)
            {
                Check(true);
                ArrayPort port = (iscsi ? m_array.IscsiPorts : m_array.ManagementPorts).Find(p => p.Channel == channel);
                if (port == null)
                {
                    throw new ArrayException("The disk array has no port on channel " + channel + ".");
                }
                foreach (string address in new[] { ip, subnetMask, gateway })
                {
                    IPAddress parsed;
                    if (address == null || address.Split('.').Length != 4 || !IPAddress.TryParse(address, out parsed))
                    {
                        throw new ArrayException("'" + address + "' is not an IPv4 address.");
                    }
                }
                port.Ip = ip;
                port.SubnetMask = subnetMask;
                port.Gateway = gateway;
            }
        }

        /// <summary>Stops I/O on the array, the first step of a soft reset.</summary>
        public void Quiesce()
        {
            lock (m_array)
            {
                Check(true);
                m_array.Quiesced = true;
            }
        }

        public void ResetController(int controller)
        {
            lock (m_array)
            {
                Check(true);
                if (!m_array.Quiesced || controller >= m_array.Controllers)
                {
                    throw new ArrayException("Controller " + controller + " cannot be reset now.");
                }
                m_array.ControllerResets++;
            }
        }

        public void Resume()
        {
            lock (m_array)
            {
                Check(true);
                if (!m_array.Quiesced)
                {
                    throw new ArrayException("The disk array was not stopped.");
                }
                m_array.Quiesced = false;
            }
        }

        /// <summary>The self test: every port of every controller must have its link up.</summary>
        public void SelfTest()
        {
            lock (m_array)
            {
                Check(true);
                ArrayPort down = m_array.ManagementPorts.Find(p => p.LinkStatus == 0);
                if (down != null)
                {
                    throw new ArrayException("Self test failed: management port " + down.Channel + " has no link.");
                }
                down = m_array.IscsiPorts.Find(p => p.LinkStatus == 0);
                if (down != null)
                {
                    throw new ArrayException("Self test failed: iSCSI host port " + down.Channel + " has no link.");
                }
            }
        }
    }
}
