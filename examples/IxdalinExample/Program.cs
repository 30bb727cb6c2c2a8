/*
 * Finds the first array that answers on IPv4 and connects to it with the password given on the
 * command line, or an empty one when none is given. It prints the dual-controller query and the
 * soft-reset result, then runs SetupSettings.toC, NativeBuffer Assign and Release, and
 * CESeriesIscsiStorageSystem.Assign on local values.
 */
using System;
using System.Runtime.InteropServices;
using Ixdalin.StorageSDKs.ESeries;
using std;

// The Ixdalin calls that the discovery program does not make, on the first array found.
// Usage: IxdalinExample <configuration password of that array>
class Program
{
    static unsafe void Main(string[] args)
    {
        DiscoveredStorage array;
        using (ESeriesDiscoverer discoverer = new ESeriesDiscoverer())
        {
            array = discoverer.discoverArrays(256).Find(found => found.ipv4ConnectionPossible);
        }
        Console.WriteLine("array " + array.userlabel + " at " + array.ip);
        using (ESeriesDevice device = new ESeriesDevice())
        {
            if (!device.connect(array.ip, args.Length > 0 ? args[0] : ""))
            {
                Console.WriteLine("connect failed: " + device.getLastError());
                return;
            }
            bool dual;
            Console.WriteLine("isDualControllerStorageArray: " + device.isDualControllerStorageArray(out dual) + ", dual: " + dual);
            Console.WriteLine("doSoftReset: " + device.doSoftReset());
            device.disconnect();
        }

        CSetupSettings settings;
        // The returned block is read as three ints: RAID level, volume size in MB, and hot-spare
        // count.
        int* values = (int*)new SetupSettings(true, 2048U, 1U).toC(&settings);
        Console.WriteLine("SetupSettings.toC: RAID " + values[0] + ", " + values[1] + " MB, " + values[2] + " hot spare(s)");

        // A NativeBuffer holds its character pointer at offset 0 and its length at offset 8;
        // source is filled by hand with an ANSI copy of text.
        NativeBuffer source = new NativeBuffer(), copy = new NativeBuffer();
        string text = "iqn.1992-01.com.example:array";
        *(IntPtr*)&source = Marshal.StringToHGlobalAnsi(text);
        *(int*)((byte*)&source + 8) = text.Length;
        // source is released before copy is printed, so the output shows whether copy holds
        // characters of its own.
        NativeBuffer.Assign(&copy, &source);
        NativeBuffer.Release(&source);
        Console.WriteLine("NativeBuffer.Assign copied: " + Marshal.PtrToStringAnsi(*(IntPtr*)&copy));
        NativeBuffer.Release(&copy);
        Console.WriteLine("NativeBuffer.Release left: " + (*(IntPtr*)&copy == IntPtr.Zero ? "nothing" : "a string"));

        CESeriesIscsiStorageSystem system = new CESeriesIscsiStorageSystem(), systemCopy = new CESeriesIscsiStorageSystem();
        ((byte*)&system)[1103] = 42;
        CESeriesIscsiStorageSystem.Assign(&systemCopy, &system);
        Console.WriteLine("CESeriesIscsiStorageSystem.Assign copied its last byte: " + ((byte*)&systemCopy)[1103]);
    }
}
