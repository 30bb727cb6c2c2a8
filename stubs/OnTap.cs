// Stand-in for the OnTap system and its Virtual Resource Manager (VRM), reached through the OnTap
// Action API; not the real system. Nothing goes over the network: the system lives in this
// process, loaded from ontap.txt beside the program, and keeps its changes until it ends. It
// answers at its address when that address answers on the stand-in network (ArrayNetwork.Answers).
using System;
using System.Collections.Generic;
using System.IO;
using ArraySdk;

namespace OnTapSdk
{
    public class OnTapException : Exception
    {
        public OnTapException(string message) : base(message)
        {
        }
    }

    public class OnTapSystem
    {
        public string Address;
        public string User;
        public string Password;
        public string VrmIqn;
        public List<string> Luns = new List<string>();
        /// <summary>The initiator IQNs it knows, each with the LUNs mapped to it.</summary>
        public Dictionary<string, List<string>> Initiators = new Dictionary<string, List<string>>();

        static readonly object s_lock = new object();
        static OnTapSystem s_system;

        /// <summary>(Re)loads the system from ontap.txt beside the program.</summary>
        public static void Load()
        {
            OnTapSystem system = new OnTapSystem();
            foreach (string line in File.ReadAllLines(Path.Combine(Path.GetDirectoryName(typeof(OnTapSystem).Assembly.Location), "ontap.txt")))
            {
                string[] f = line.Split('\t');
                if (f[0] == "system")
                {
                    system.Address = f[1];
                    system.User = f[2];
                    system.Password = f[3];
                }
                else if (f[0] == "vrm")
                {
                    system.VrmIqn = f[1];
                }
                else if (f[0] == "lun")
                {
                    system.Luns.Add(f[1]);
                }
                else if (f[0] == "initiator")
                {
                    system.Initiators[f[1]] = new List<string>(f[2].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            lock (s_lock)
            {
                s_system = system;
            }
        }

        public static OnTapSystem Current
        {
            get
            {
                lock (s_lock)
                {
                    if (s_system == null)
                    {
                        Load();
                    }
                    return s_system;
                }
            }
        }

        /// <summary>Logs in at address; the system refuses a wrong user or password.</summary>
        public static OnTapSystem Open(string address, string user, string password)
        {
            OnTapSystem system = Current;
            if (!ArrayNetwork.Answers(address) || address != system.Address)
            {
                throw new OnTapException("No OnTap system answers at " + address + ".");
            }
            if (user != system.User || password != system.Password)
            {
                throw new OnTapException("The user name or password is wrong.");
            }
            return system;
        }

        /// <summary>Adds an initiator; one it knows already is refused unless replay registers it again.</summary>
        public void AddInitiator(string iqn, bool replay)
        {
            lock (this)
            {
                if (string.IsNullOrEmpty(iqn) || !iqn.StartsWith("iqn."))
                {
                    throw new OnTapException("'" + iqn + "' is not an iSCSI initiator name.");
                }
                if (Initiators.ContainsKey(iqn) && !replay)
                {
                    throw new OnTapException("The initiator " + iqn + " is known already.");
                }
                if (!Initiators.ContainsKey(iqn))
                {
                    Initiators[iqn] = new List<string>();
                }
            }
        }

        public void MapLun(string iqn, string lun)
        {
            lock (this)
            {
                if (!Initiators[iqn].Contains(lun))
                {
                    Initiators[iqn].Add(lun);
                }
            }
        }

        public void RemoveAllInitiators()
        {
            lock (this)
            {
                Initiators.Clear();
            }
        }

        /// <summary>Deletes every LUN, and so every mapping of one.</summary>
        public void DeleteAllLuns()
        {
            lock (this)
            {
                Luns.Clear();
                foreach (List<string> mapped in Initiators.Values)
                {
                    mapped.Clear();
                }
            }
        }
    }
}
