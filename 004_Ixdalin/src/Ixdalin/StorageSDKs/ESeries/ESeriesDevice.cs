/*
 * Wraps a heap-allocated native Client in a disposable managed object. The constructor allocates
 * 148 bytes and initialises them through Module1.akj. ReleaseClient and Dispose(true) run
 * Module1.akl on the client, free it and null the pointer, so a second call finds null and does
 * nothing. Query and action methods first pass the client to Module1.akq with false and report
 * failure when it returns false. The static progress and stepprogress functions receive a GCHandle
 * as an opaque pointer and forward to the handlers in m_cbs.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Ixdalin.StorageSDKs.ESeries
{
	public partial class ESeriesDevice: System.IDisposable
	{
		public unsafe ESeriesDevice()
		{
			this.m_cbs = null;
			Client* ptr = (Client*)Module1.@new(148U);
			// flag stays false only if akj throws, and then the finally block frees the raw
			// 148-byte allocation so it does not leak.
			bool flag = false;
			Client* client;
			try
			{
				if (ptr != null)
				{
					client = Module1.akj(ptr);
					flag = true;
				}
				else
				{
					// A null allocation leaves m_client null rather than throwing.
					client = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr);
				}
			}
			this.m_client = client;
		}

		private unsafe void ReleaseClient()
		{
			Client* client = this.m_client;
			if (client != null)
			{
				Module1.akl(client);
				Module1.delete((void*)client);
			}
			this.m_client = null;
		}

		public unsafe void disconnect()
		{
			// Reads a pointer stored 12 bytes into the client. When the pointer it holds at offset
			// 16 is non-null, atx receives an address 32 bytes past it, and the slot is cleared so
			// a repeated disconnect skips the call.
			byte* sessionData = *(byte**)((byte*)this.m_client + 12U);
			if (sessionData != null)
			{
				byte* ptr = sessionData;
				byte* data = *(byte**)(ptr + 16U);
				if (null != data)
				{
					Module1.atx(data + 32U);
					*(byte**)(ptr + 16U) = null;
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isDualControllerStorageArray([MarshalAs(UnmanagedType.U1)] out bool result)
		{
			Client* client = this.m_client;
			// result is meaningful only when true is returned; it comes from the byte at offset
			// 144 of the 148-byte client.
			if (Module1.akq(client, false))
			{
				result = (*((byte*)client + 144U) != 0);
				return true;
			}
			result = false;
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool doSoftReset()
		{
			Client* client = this.m_client;
			bool result;
			if (!Module1.akq(client, false))
			{
				result = false;
			}
			else
			{
				// The three calls run in order, each only if the previous one returned true, and
				// the first false becomes the result; for example, if als succeeds and alp fails,
				// ale is never called and false is returned.
				bool ok = Module1.als(client);
				if (ok)
				{
					ok = Module1.alp(client, 0U);
					if (ok)
					{
						ok = Module1.ale(client);
					}
				}
				result = ok;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool getPortInformation(out PortResult result)
		{
			return this.getPortInformation(out result, false);
		}

		public string getIp()
		{
			return this.m_ip;
		}

		public string getPassword()
		{
			return this.m_password;
		}

		private static unsafe void progress(int wStep, int Status, void* cesd)
		{
			// cesd must be the IntPtr of a GCHandle to an ESeriesDevice; a null Target, null m_cbs
			// or null handler makes the call a no-op.
			GCHandle gchandle = (GCHandle)new IntPtr(cesd);
			ESeriesDevice eseriesDevice = (ESeriesDevice)gchandle.Target;
			if (eseriesDevice != null)
			{
				SetupCallbacks cbs = eseriesDevice.m_cbs;
				if (cbs != null && cbs.progresshandler != null)
				{
					cbs.progresshandler(wStep, Status);
				}
			}
		}

		private static unsafe void stepprogress(int step, int percentage, void* cesd)
		{
			// Same handle rules as progress, but forwards step and percentage to
			// stepprogresshandler.
			GCHandle gchandle = (GCHandle)new IntPtr(cesd);
			ESeriesDevice eseriesDevice = (ESeriesDevice)gchandle.Target;
			if (eseriesDevice != null)
			{
				SetupCallbacks cbs = eseriesDevice.m_cbs;
				if (cbs != null && cbs.stepprogresshandler != null)
				{
					cbs.stepprogresshandler.Invoke(step, percentage);
				}
			}
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the disposing path releases the client; with false nothing is freed.
			if (disposing)
			{
				Client* client = this.m_client;
				if (client != null)
				{
					Module1.akl(client);
					Module1.delete((void*)client);
				}
				this.m_client = null;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe Client* m_client;

		private SetupCallbacks m_cbs;

		private string m_ip;

		private string m_password;
	}
}
