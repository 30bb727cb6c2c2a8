using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace OnTapi
{
    public partial class OnTapiDevice
    {
        public unsafe OnTapiDevice()
        {
            m_system = (NetAppSystem*)NativeMethods.@new((uint)sizeof(NetAppSystem));
        }

        /// <summary>Builds the managed result, then frees the native one.</summary>
        private static unsafe ConnectionResult takeResult(CConnectionResult* pCres1)
        {
            ConnectionResult result1 = new ConnectionResult(pCres1);
            if (pCres1 != null)
            {
                NativeMethods.destroyActionResult(&pCres1->m_cresult);
                NativeMethods.delete((void*)pCres1);
            }
            return result1;
        }

        /// <summary>
        /// Connect to the OnTap system at ip with its admin user and password, ending any earlier
        /// connection.
        /// </summary>
        /// <returns>an instance of ConnectionResult indicating whether the connection was successful or why it failed</returns>
        public unsafe ConnectionResult connect(String ip, String user, String password)
        {
            closeServer();
            NetAPIServer* server;
            ConnectionResult result1 = takeResult(NativeMethods.na_server_open(m_system, ip, user, password, &server));
            m_server = server;
            return result1;
        }

        /// <summary>
        /// Add the initiator names to the VRM, mapping the system's LUNs to each when map is set.
        /// With replayIqn, an initiator the system knows already is registered again rather than
        /// refused.
        /// </summary>
        /// <returns>an instance of ConnectionResult indicating whether the connection was successful or why it failed</returns>
        public unsafe ConnectionResult addIqns(ArrayList deviceIqns, bool map, bool replayIqn)
        {
            return takeResult(NativeMethods.taoAddIqns(m_system, (String[])deviceIqns.ToArray(typeof(String)), map, replayIqn));
        }

        /// <summary>Disconnects and frees the server connection.</summary>
        private unsafe void closeServer()
        {
            NetAPIServer* server = m_server;
            disconnect();
            if (server != null)
            {
                NativeMethods.delete(server);
            }
        }

        /// <summary>Disconnects and frees what the device holds.</summary>
        private unsafe void destroy()
        {
            closeServer();
            if (m_mappingprogressparam.IsAllocated)
            {
                m_mappingprogressparam.Free();
            }
            if (m_system != null)
            {
                NativeMethods.delete(m_system);
            }
            m_system = null;
        }
    }
}
