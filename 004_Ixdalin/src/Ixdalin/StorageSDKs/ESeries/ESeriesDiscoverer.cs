/*
 * Disposable holder of a native DiscoverArrays pointer; Dispose(true) calls auy, and
 * Dispose(false) does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixdalin.StorageSDKs.ESeries
{
	public partial class ESeriesDiscoverer: System.IDisposable
	{
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.auy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe DiscoverArrays* m_da;
	}
}
