using System;
using System.Runtime.InteropServices;

/// <summary>The native server connection: its connection id, zero once closed.</summary>
internal struct NetAPIServer
{
    internal uint m_connID;
}

/// <summary>
/// The native OnTap system: the cancel flags, the IQN counts and the mapping-progress callback
/// (a function pointer, kept as void*) with its parameter, and the connection it works over.
/// </summary>
internal unsafe struct NetAppSystem
{
    internal int m_bCancelled;
    internal int m_bCancelledSetup;
    internal uint m_cIqnCountToMap;
    internal uint m_cCurrentIqnCount;
    internal void* m_mapping_progress;
    internal void* m_pMappingProgressParam;
    internal uint m_connID;
}

/// <summary>The native result of a call: nonzero m_error when it failed, and its action result.</summary>
internal struct CConnectionResult
{
    internal int m_error;
    internal CActionResult m_cresult;
}

/// <summary>The action result: why the call failed, as a native wide string.</summary>
internal unsafe struct CActionResult
{
    internal char* m_reason;
}

namespace OnTapi
{
    public delegate void ProgressCallbackHandler(int wStep, int status);

    public delegate void MappingProgressCallbackHandler(int step, int percentage);

    public delegate void AddOutputCallbackHandler(String line);

    public delegate void DeleteAllLunsCallbackHandler(ConnectionResult result);

    /// <summary>
    /// Whether a call on the OnTap system succeeded, and why it failed.
    /// </summary>
    public class ConnectionResult
    {
        private bool m_succeeded;
        private String m_reason;

        /// <summary>Read from the native result, which the caller frees afterwards; null means no result came.</summary>
        internal unsafe ConnectionResult(CConnectionResult* result)
        {
            if (result == null)
            {
                m_reason = "The OnTap system gave no result.";
                return;
            }
            m_succeeded = result->m_error == 0;
            m_reason = result->m_cresult.m_reason == null ? "" : new String(result->m_cresult.m_reason);
        }

        public bool succeeded()
        {
            return m_succeeded;
        }

        /// <summary>Why the call failed; empty when it succeeded.</summary>
        public String getReason()
        {
            return m_reason;
        }
    }
}
