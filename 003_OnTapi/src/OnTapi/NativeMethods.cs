/*
 * Implements in managed code the native calls that OnTapiDevice makes. It keeps a table of
 * logged-in OnTap systems keyed by connection id. na_server_open stores a new system under a fresh
 * id and writes that id into both the NetAPIServer block and the NetAppSystem. Each later call
 * finds its system through run by the NetAppSystem's m_connID, and run turns an OnTapException
 * into a failed CConnectionResult. Every result is a zeroed block from @new; the caller frees its
 * reason with destroyActionResult and then the block itself with delete.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using OnTapSdk;

namespace OnTapi
{
    /// <summary>
    /// The native layer that OnTapiDevice calls, written in managed code. Native memory comes from
    /// the process heap. Each call works on the OnTap system over the connection the NetAppSystem
    /// names, and returns a CConnectionResult that says whether it worked and why not.
    /// </summary>
    internal static unsafe class NativeMethods
    {
        /// <summary>
        /// Maps connection ids to open systems and is guarded by locking on itself. Ids are
        /// pre-incremented from s_lastConnID, so the first is 1, and the 0 of a freshly zeroed
        /// NetAppSystem matches no entry.
        /// </summary>
        static readonly Dictionary<uint, OnTapSystem> s_connections = new Dictionary<uint, OnTapSystem>();
        static uint s_lastConnID;

        /// <summary>
        /// Zeroes every byte, so structs built here start with null pointers, zero counters and
        /// cleared cancel flags.
        /// </summary>
        internal static void* @new(uint size)
        {
            byte* block = (byte*)Marshal.AllocHGlobal((int)size).ToPointer();
            for (uint i = 0; i < size; i++)
            {
                block[i] = 0;
            }
            return block;
        }

        internal static void delete(void* pointer)
        {
            Marshal.FreeHGlobal(new IntPtr(pointer));
        }

        /// <summary>
        /// A null reason means success: m_error is 0 and m_reason is null. Otherwise m_error is 1
        /// and the result owns an unmanaged UTF-16 copy of the reason.
        /// </summary>
        static CConnectionResult* result(string reason)
        {
            CConnectionResult* cres = (CConnectionResult*)@new((uint)sizeof(CConnectionResult));
            cres->m_error = reason == null ? 0 : 1;
            cres->m_cresult.m_reason = reason == null ? null : (char*)Marshal.StringToHGlobalUni(reason).ToPointer();
            return cres;
        }

        /// <summary>
        /// Frees only the reason and nulls it, so a second call does nothing. The block holding the
        /// CActionResult is freed separately, as takeResult does right after.
        /// </summary>
        internal static void destroyActionResult(CActionResult* actionResult)
        {
            if (actionResult->m_reason != null)
            {
                delete(actionResult->m_reason);
            }
            actionResult->m_reason = null;
        }

        /// <summary>Logs in to the system at ip; on success *server is the open connection, else null.</summary>
        internal static CConnectionResult* na_server_open(NetAppSystem* system, string ip, string user, string password, NetAPIServer** server)
        {
            *server = null;
            // Only OnTapException is caught, and it becomes a failed result with *server still
            // null. Any other exception reaches the caller.
            try
            {
                OnTapSystem onTap = OnTapSystem.Open(ip, user, password);
                lock (s_connections)
                {
                    // The id is bumped and stored under the lock, so concurrent opens get distinct
                    // ids. The same id goes to the server block and the system, so run can find
                    // this system later.
                    s_connections[++s_lastConnID] = onTap;
                    *server = (NetAPIServer*)@new((uint)sizeof(NetAPIServer));
                    (*server)->m_connID = s_lastConnID;
                    system->m_connID = s_lastConnID;
                }
                return result(null);
            }
            catch (OnTapException e)
            {
                return result(e.Message);
            }
        }

        /// <summary>
        /// Calls with this id then report "Not connected". An unknown id is ignored, and the
        /// NetAPIServer block is not freed here.
        /// </summary>
        internal static void na_server_close(uint connId)
        {
            lock (s_connections)
            {
                s_connections.Remove(connId);
            }
        }

        /// <summary>Runs work on the system the NetAppSystem is connected to.</summary>
        static CConnectionResult* run(NetAppSystem* system, Action<OnTapSystem> work)
        {
            OnTapSystem onTap;
            lock (s_connections)
            {
                // Only the lookup is locked; the work below runs outside s_connections' lock.
                s_connections.TryGetValue(system->m_connID, out onTap);
            }
            if (onTap == null)
            {
                return result("Not connected to the OnTap system.");
            }
            try
            {
                work(onTap);
                return result(null);
            }
            catch (OnTapException e)
            {
                return result(e.Message);
            }
        }

        internal static CConnectionResult* taoDeleteAllLuns(NetAppSystem* system)
        {
            return run(system, onTap => onTap.DeleteAllLuns());
        }

        internal static CConnectionResult* taoAddVirtualResourceManagerIqn(NetAppSystem* system)
        {
            return run(system, onTap => onTap.AddInitiator(onTap.VrmIqn, false));
        }

        internal static CConnectionResult* taoRemoveAllIqns(NetAppSystem* system)
        {
            return run(system, onTap => onTap.RemoveAllInitiators());
        }

        /// <summary>
        /// Volatile.Read sees a flag set from another thread. Throwing OnTapException lets run
        /// report the cancellation as a failed result with this message.
        /// </summary>
        static void stopIfCancelled(NetAppSystem* system)
        {
            if (Volatile.Read(ref system->m_bCancelled) != 0)
            {
                throw new OnTapException("The operation was cancelled.");
            }
        }

        /// <summary>
        /// Adds each initiator and, with map, maps every LUN of the system to it, counting the IQNs
        /// mapped and reporting each to the mapping-progress callback. Cancelling stops it.
        /// </summary>
        internal static CConnectionResult* taoAddIqns(NetAppSystem* system, string[] iqns, bool map, bool replayIqn)
        {
            // Clears earlier cancel flags and counters so that a previous cancel does not stop
            // this call. Progress is computed only when map is set, and then the count to map
            // equals iqns.Length; with no IQNs the loop never divides.
            system->m_bCancelled = system->m_bCancelledSetup = 0;
            system->m_cIqnCountToMap = map ? (uint)iqns.Length : 0U;
            system->m_cCurrentIqnCount = 0U;
            return run(system, delegate(OnTapSystem onTap)
            {
                for (int i = 0; i < iqns.Length; i++)
                {
                    // Checked before each initiator and each mapping, so a cancel leaves the
                    // initiators and mappings already done in place.
                    stopIfCancelled(system);
                    onTap.AddInitiator(iqns[i], replayIqn);
                    if (map)
                    {
                        // Maps each LUN over a copy of the list taken when the mapping starts.
                        foreach (string lun in onTap.Luns.ToArray())
                        {
                            stopIfCancelled(system);
                            onTap.MapLun(iqns[i], lun);
                        }
                        // i is zero-based, and the percentage uses unsigned integer division; for
                        // 3 IQNs it reports 33, 66, then 100. The callback is a raw function
                        // pointer called with m_pMappingProgressParam.
                        system->m_cCurrentIqnCount++;
                        if (system->m_mapping_progress != null)
                        {
                            ((delegate*<int, int, void*, void>)system->m_mapping_progress)(i, (int)(100U * system->m_cCurrentIqnCount / system->m_cIqnCountToMap), system->m_pMappingProgressParam);
                        }
                    }
                }
            });
        }
    }
}
