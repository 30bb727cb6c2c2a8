using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace OnTapi
{
    /// <summary>
    /// Main class representing an OnTap Linux system.
    /// 
    /// Use OnTapiDevice objects to add or remove LUNs from OnTap Linux or to map LUNs.
    /// </summary>
    public partial class OnTapiDevice : IDisposable
    {
        /* Callback handlers for progress, LUN setup, and IQN mapping notification. */
        private ProgressCallbackHandler m_progresshandler;
        private MappingProgressCallbackHandler m_mappingprogresshandler;
        private AddOutputCallbackHandler m_outputhandler;
        /* Handle to this object that the mapping callback receives; destroy frees it. */
        private GCHandle m_mappingprogressparam;

        /* Pointer to the NetApp system and server in unmanaged code (C++). */
        private unsafe NetAPIServer* m_server;
        private unsafe NetAppSystem* m_system;

        /*
        * Disconnect from the OnTap Linux system.
        */
        public unsafe void disconnect()
        {
            NetAPIServer* server = (NetAPIServer*)m_server;
            uint connId = 0;

            if (server != null)
            {
                connId = server->m_connID;
                // A zero id means the connection is already closed, so a second disconnect does
                // not close it again.
                if (connId != 0)
                {
                    NativeMethods.na_server_close(connId);
                    // The id is cleared so later code sees the native server as closed.
                    server->m_connID = 0;
                }
            }
            // The pointer is cleared whether or not a connection was open, which makes
            // deleteAllLuns a no-op afterwards.
            m_server = null;
        }


        /// <summary>Delete all LUNs</summary>
        /// <param name="handler">respond to event</param>
        public unsafe void deleteAllLuns(DeleteAllLunsCallbackHandler handler)
        {
            // Without a server connection nothing runs and the handler is never called.
            if (m_server != null)
            {
                CConnectionResult* pCres1 = NativeMethods.taoDeleteAllLuns(m_system);

                // The managed result is built before the native result is destroyed, because it is
                // read from that memory.
                ConnectionResult result1 = new ConnectionResult(pCres1);

                if (pCres1 != null)
                {
                    // The action result inside the structure is released before the structure
                    // itself is deleted.
                    NativeMethods.destroyActionResult(&pCres1->m_cresult);
                    NativeMethods.delete((void*)pCres1);
                }

                // The handler runs only after the native memory is freed, so it must use only the
                // managed result.
                handler(result1);
            }
        }

        /// <summary>
        /// Add the initiator name to the VRM. The OnTap device iqn and names of the disks assigned to the iqn are obtaining
        /// from the OnTap device through the OnTap Action API interface.  If the VRM has a registered device, then the added 
        /// initiator is registered with the VRM.  Otherwise, the addDataSources() method must be called for for the VRM 
        /// to be aware of the added initiator interface.
        /// </summary>
        /// <returns>an instance of ConnectionResult indicating whether the connection was successful or why it failed</returns>
        public unsafe ConnectionResult addVrmIqn()
        {
            CConnectionResult* pCres1 = NativeMethods.taoAddVirtualResourceManagerIqn(m_system);
            
            // Built before the native result is freed, for the same reason as in deleteAllLuns.
            ConnectionResult result1 = new ConnectionResult(pCres1);
            
            if (pCres1 != null)
            {
                NativeMethods.destroyActionResult(&pCres1->m_cresult);
                NativeMethods.delete((void*)pCres1);
            }
            
            return result1;
        }

        /// <summary>
        /// Add the initiator name to the VRM. The OnTap device is determined from the iqn and names of the disks associated 
        /// with the iqn are determined through the OnTap Action API interface.  If the VRM has a registered device, then
        /// the added initiator is registered with the VRM.  Otherwise, the addDataSources() method must be called for 
        /// for the VRM to be aware of the added initiator interface.
        /// </summary>
        /// <param name="deviceIqn">name of the VRM initiator to add</param>
        /// <returns>an instance of ConnectionResult indicating whether the connection was successful or why it failed</returns>
        public ConnectionResult addIqn(String deviceIqn, bool map)
        {
            ArrayList l = new ArrayList();
            // A one-item list lets the single-name call share the list-based path.
            l.Add(deviceIqn);
            return addIqns(l, map, false);
        }

        /// <summary>
        /// Add the initiator name to the VRM. The OnTap device is determined from the iqn and names of the disks associated 
        /// with the iqn are determined through the OnTap Action API interface.  If the VRM has a registered device, then
        /// the added initiator is registered with the VRM.  Otherwise, the addDataSources() method must be called for 
        /// for the VRM to be aware of the added initiator interface.
        /// </summary>
        /// <param name="iqn">name of the VRM initiator to add</param>
        /// <returns>an instance of ConnectionResult indicating whether the connection was successful or why it failed</returns>
        public ConnectionResult addIqn(String iqn, bool map, bool replayIqn)
        {
            ArrayList l = new ArrayList();
            l.Add(iqn);
            return addIqns(l, map, replayIqn);
        }

        /// <summary>
        /// Add the initiator names to the VRM. The OnTap device is determined from the iqns and names of the disks associated 
        /// with each iqn are determined through the OnTap Action API interface.  If the VRM has a registered device, then
        /// the added initiator is registered with the VRM.  Otherwise, the addDataSources() method must be called for 
        /// for the VRM to be aware of the added initiator interface.
        /// </summary>
        /// <param name="deviceIqns">names of the VRM initiators to add</param>
        /// <param name="map">indicates whether the LUNs should be mapped</param>
        /// <returns>an instance of ConnectionResult indicating whether the connection was successful or why it failed</returns>
        public ConnectionResult addIqns(ArrayList deviceIqns, bool map)
        {
            // Without replayIqn, false is passed.
            return addIqns(deviceIqns, map, false);
        }


        /// <summary>
        /// Remove all IQN from the VRM.
        /// </summary>
        /// <returns>an instance of ConnectionResult indicating whether the connection was successful or why it failed</returns>
        public unsafe ConnectionResult removeAllIqns()
        {
            CConnectionResult* pCres1 = NativeMethods.taoRemoveAllIqns(m_system);
            
            // Built before the native result is freed, for the same reason as in deleteAllLuns.
            ConnectionResult result1 = new ConnectionResult(pCres1);
            
            if (pCres1 != null)
            {
                NativeMethods.destroyActionResult(&pCres1->m_cresult);
                NativeMethods.delete((void*)pCres1);
            }
            
            return result1;
        }

        /// <summary>
        /// Cancel this OnTapiDevice connection which will break the connection.
        /// </summary>
        public unsafe void cancel()
        {
            // The flag is only written here; the native side polls it. m_system must not be null.
            m_system->m_bCancelled = 1;
        }

        /// <summary>
        /// Cancel the setup for this OnTapiDevice
        /// </summary>
        public unsafe void cancelSetup()
        {
            // Cancel the action API setup.
            m_system->m_bCancelledSetup = 1;
            
            // Call this method, which also cancels the connection.
            this.cancel();
        }

        /// <summary>
        /// Process notification from OnTap - do not call directly.
        /// 
        /// Provide notification through the OnTapNotificationInterface objects.
        /// </summary>
        /// <param name="wStep">LUN setup steps</param>
        /// <param name="Status">completion succeed or fail</param>
        /// <param name="cotd">OnTapiDevice instance - type casted to void*</param>
        public unsafe static void progress(int wStep, int Status, void* cotd)
        {
            // cotd must be the value GCHandle.ToIntPtr produced in setMappingCallbackHandler; any
            // other pointer makes FromIntPtr fail or return the wrong object.
            GCHandle h = GCHandle.FromIntPtr(new IntPtr(cotd));
            OnTapiDevice t = (OnTapiDevice)h.Target;
            // The check keeps a cleared handle from causing a null dereference inside a native
            // callback.
            if (t != null)
            {
                // The handler is copied to a local so a concurrent reset of the field cannot null
                // it between the check and the call.
                ProgressCallbackHandler h2 = t.m_progresshandler;
                if (h2 != null)
                {
                    h2(wStep, Status);
                }
            }
        }

        /// <summary>
        /// Process mapping notification from OnTap - do not call directly.
        /// 
        /// Provide notification through the OnTapNotificationInterface objects.
        /// </summary>
        /// <param name="step">mapping step</param>
        /// <param name="percentage">percentage of completion for the step</param>
        /// <param name="cotd">OnTapiDevice instance - type casted to void*</param>
        public unsafe static void mappingprogress(int step, int percentage, void* cotd)
        {
            // Same handle contract as progress: cotd must come from GCHandle.ToIntPtr on this
            // class.
            GCHandle h = GCHandle.FromIntPtr(new IntPtr(cotd));
            OnTapiDevice t = (OnTapiDevice)h.Target;
            if (t != null)
            {
                // Copied to a local for the same reason as in progress.
                MappingProgressCallbackHandler h2 = t.m_mappingprogresshandler;
                if (h2 != null)
                {
                    h2(step, percentage);
                }
            }
        }

        /// <summary>give count of the IQNs that was requested to map</summary>
        /// <returns>number of IQNs that were requested to map</returns>
        public unsafe uint getIqnCountToMap()
        {
            // The native side writes this value, so it can change between reads while mapping
            // runs.
            return m_system->m_cIqnCountToMap;
        }

        /// <summary>give count of the IQNs that was mapped so far</summary>
        /// <returns>number of IQNs that are mapped so far</returns>
        public unsafe uint getCurrentIqnCount()
        {
            return m_system->m_cCurrentIqnCount;
        }

        /// <summary>Keep track of mapping progress</summary>
        /// <param name="handler">respond to event</param>
        public unsafe void setMappingCallbackHandler(MappingProgressCallbackHandler handler)
        {
            // The handler is stored before the native side gets the callback pointer, so the first
            // mapping callback already finds it.
            m_mappingprogresshandler = handler;
            // A normal GCHandle keeps this object reachable while native code holds the pointer;
            // each call replaces the handle of the call before, which is freed.
            if (m_mappingprogressparam.IsAllocated)
            {
                m_mappingprogressparam.Free();
            }
            m_mappingprogressparam = GCHandle.Alloc(this);
            IntPtr p = GCHandle.ToIntPtr(m_mappingprogressparam);
            void* cotd = p.ToPointer();
            NetAppSystem* pTemp = m_system;
            // A static method is used as the native function pointer, so no delegate instance has
            // to be kept alive for it.
            pTemp->m_mapping_progress = (delegate*<int, int, void*, void>)&mappingprogress;
            pTemp->m_pMappingProgressParam = cotd;
        }

        #region Dispose

        protected virtual void Dispose(bool t)
        {
            // With false, nothing is released, so native resources are freed only through an
            // explicit Dispose.
            if (t)
            {
                destroy();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Suppressed because destroy has already run.
            GC.SuppressFinalize(this);
        }

        #endregion
    }

}
