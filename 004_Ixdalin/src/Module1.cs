using System;
using System.Runtime.InteropServices;
using ArraySdk;
using Ixdalin.StorageSDKs.ESeries;

/// <summary>
/// This assembly's native side, written in managed code. Native memory comes from the process heap.
/// A Client's session block (24 bytes) holds at offset 16 its connection (40 bytes), whose offset 32
/// holds the GCHandle of the vendor SDK's session with the array.
/// </summary>
internal partial class Module1
{
	internal static unsafe void* @new(uint size)
	{
		return Marshal.AllocHGlobal((int)size).ToPointer();
	}

	internal static unsafe void delete(void* pointer)
	{
		Marshal.FreeHGlobal(new IntPtr(pointer));
	}

	static unsafe byte* Zero(void* block, uint size)
	{
		for (uint i = 0; i < size; i++)
		{
			((byte*)block)[i] = 0;
		}
		return (byte*)block;
	}

	/// <summary>Constructs a Client: zeroed, with an empty session block.</summary>
	internal static unsafe Client* akj(Client* client)
	{
		Zero(client, 148U);
		*(byte**)((byte*)client + 12) = Zero(@new(24U), 24U);
		return client;
	}

	/// <summary>Destroys a Client: ends its connection and frees its session block.</summary>
	internal static unsafe void akl(Client* client)
	{
		byte* session = *(byte**)((byte*)client + 12);
		if (session != null)
		{
			byte* connection = *(byte**)(session + 16);
			if (connection != null)
			{
				atx(connection + 32);
			}
			delete(session);
			*(byte**)((byte*)client + 12) = null;
		}
	}

	/// <summary>Makes sdkSession the Client's connection, ending the one it had.</summary>
	internal static unsafe void Connect(Client* client, ArraySession sdkSession)
	{
		byte* session = *(byte**)((byte*)client + 12);
		byte* connection = *(byte**)(session + 16);
		if (connection != null)
		{
			atx(connection + 32);
		}
		connection = Zero(@new(40U), 40U);
		*(IntPtr*)(connection + 32) = GCHandle.ToIntPtr(GCHandle.Alloc(sdkSession));
		*(byte**)(session + 16) = connection;
	}

	/// <summary>The Client's session with its array; throws when it has none.</summary>
	internal static unsafe ArraySession Session(Client* client)
	{
		byte* session = client == null ? null : *(byte**)((byte*)client + 12);
		byte* connection = session == null ? null : *(byte**)(session + 16);
		if (connection == null)
		{
			throw new ArrayException("Not connected to the disk array.");
		}
		return (ArraySession)GCHandle.FromIntPtr(*(IntPtr*)(connection + 32)).Target;
	}

	/// <summary>
	/// Releases the session handle at offset 32 of a connection: closes the session and frees the
	/// connection.
	/// </summary>
	internal static unsafe void atx(byte* sessionHandle)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)sessionHandle);
		((ArraySession)handle.Target).Close();
		handle.Free();
		delete(sessionHandle - 32);
	}

	/// <summary>Runs one call on the Client's session; true when the array did it.</summary>
	static unsafe bool step(Client* client, Action<ArraySession> call)
	{
		try
		{
			call(Session(client));
			return true;
		}
		catch (ArrayException)
		{
			return false;
		}
	}

	/// <summary>
	/// Reads the array's state into the Client (the dual-controller byte); true when that worked.
	/// The stand-in always answers with its current state, so refresh changes nothing.
	/// </summary>
	internal static unsafe bool akq(Client* client, bool refresh)
	{
		int controllers = 0;
		bool ok = step(client, session => controllers = session.ReadState());
		if (ok)
		{
			*((byte*)client + 144) = (byte)(controllers == 2 ? 1 : 0);
		}
		return ok;
	}

	/// <summary>Soft reset, first step: stops I/O on the array.</summary>
	internal static unsafe bool als(Client* client)
	{
		return step(client, session => session.Quiesce());
	}

	/// <summary>Soft reset, second step: resets the given controller.</summary>
	internal static unsafe bool alp(Client* client, uint controller)
	{
		return step(client, session => session.ResetController((int)controller));
	}

	/// <summary>Soft reset, last step: resumes I/O.</summary>
	internal static unsafe bool ale(Client* client)
	{
		return step(client, session => session.Resume());
	}

	/// <summary>
	/// Assigns a native string (NativeBuffer: its characters at offset 0, its length at offset 8)
	/// by copying the characters, so both own their own copy.
	/// </summary>
	internal static unsafe void aqt(std.NativeBuffer* target, std.NativeBuffer* source)
	{
		if (target == source)
		{
			return;
		}
		int length = *(int*)((byte*)source + 8);
		byte* text = (byte*)@new((uint)length + 1U);
		byte* from = *(byte**)source;
		for (int i = 0; i < length; i++)
		{
			text[i] = from[i];
		}
		text[length] = 0;
		aqu(target);
		*(byte**)target = text;
		*(int*)((byte*)target + 8) = length;
	}

	/// <summary>Tears a native string down: frees its characters and leaves it empty.</summary>
	internal static unsafe void aqu(std.NativeBuffer* target)
	{
		byte* text = *(byte**)target;
		if (text != null)
		{
			delete(text);
		}
		*(byte**)target = null;
		*(int*)((byte*)target + 8) = 0;
	}

	/// <summary>
	/// Copies a CESeriesIscsiStorageSystem; its layout here holds no pointers, so its bytes are
	/// all of it.
	/// </summary>
	internal static unsafe void akt(CESeriesIscsiStorageSystem* target, CESeriesIscsiStorageSystem* source)
	{
		Buffer.MemoryCopy(source, target, 1104, 1104);
	}
}
