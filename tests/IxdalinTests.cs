/*
 * Exercises the disk-array device wrapper and discoverer against simulated arrays that
 * ArrayNetwork.Load sets up in the constructor, which xUnit runs before each test. Named looks an
 * array up by name in that static network, and Connected opens a device to it with the array's own
 * address and password. Tests check each call's boolean result and the text of getLastError, then
 * read the simulated array's fields to confirm a call reached it. The assembly attribute turns off
 * parallel test runs, so tests that load and change the static ArrayNetwork never run at the same
 * time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ArraySdk;
using Ixdalin.StorageSDKs.ESeries;
using std;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class IxdalinTests
{
    public IxdalinTests()
    {
        ArrayNetwork.Load();
    }

    static StorageArray Named(string name)
    {
        // List.Find returns null when no array has this name, so Connected would then fail with a
        // NullReferenceException at array.Ip.
        return ArrayNetwork.Arrays.Find(array => array.Name == name);
    }

    static ESeriesDevice Connected(string name)
    {
        StorageArray array = Named(name);
        ESeriesDevice device = new ESeriesDevice();
        // Passing getLastError as the assertion message makes a failed connect report the device's
        // own reason.
        Assert.True(device.connect(array.Ip, array.Password), device.getLastError());
        return device;
    }

    // Job 10.
    [Fact]
    public void DualControllerIsReportedPerArray()
    {
        bool dual;
        // The return value only says whether the query succeeded; the answer itself comes back
        // through the out parameter.
        Assert.True(Connected("Array-Two").isDualControllerStorageArray(out dual));
        Assert.True(dual);
        Assert.True(Connected("Array-One").isDualControllerStorageArray(out dual));
        Assert.False(dual);
    }

    // Job 11, and a call after disconnect fails until the next connect.
    [Fact]
    public void SoftResetRunsItsStepsOnlyWhileConnected()
    {
        ESeriesDevice device = Connected("Array-One");
        Assert.True(device.doSoftReset());
        // One soft reset counts one controller reset, and Quiesced is false afterwards, so the
        // reset does not leave the array quiesced.
        Assert.Equal(1, Named("Array-One").ControllerResets);
        Assert.False(Named("Array-One").Quiesced);
        device.disconnect();
        // The second disconnect checks that disconnecting twice does not throw.
        device.disconnect();
        Assert.False(device.doSoftReset());
        bool dual;
        Assert.False(device.isDualControllerStorageArray(out dual));
        Assert.False(device.setStorageArrayName("Renamed"));
        Assert.Equal("Not connected to the disk array.", device.getLastError());
        // getIp and getPassword still return the values from the earlier connect after a
        // disconnect, so they are enough to reconnect.
        Assert.True(device.connect(device.getIp(), device.getPassword()));
        Assert.True(device.setStorageArrayName("Renamed"));
    }

    // Job 12.
    [Fact]
    public unsafe void NativeValueHelpersWriteAndCopy()
    {
        CSetupSettings settings;
        // toC fills the caller's stack struct, and the test reads the returned pointer as three
        // consecutive ints; the second and third carry the 4096 and 2 passed in.
        int* values = (int*)new SetupSettings(false, 4096U, 2U).toC(&settings);
        Assert.Equal(new[] { 6, 4096, 2 }, new[] { values[0], values[1], values[2] });

        NativeBuffer source = new NativeBuffer(), copy = new NativeBuffer();
        *(IntPtr*)&source = Marshal.StringToHGlobalAnsi("abc");
        *(int*)((byte*)&source + 8) = 3;
        NativeBuffer.Assign(&copy, &source);
        NativeBuffer.Assign(&copy, &copy);
        // Releasing the source before reading the copy shows that Assign gave the copy bytes of
        // its own, and that the self-assignment just before did not free them.
        NativeBuffer.Release(&source);
        Assert.Equal("abc", Marshal.PtrToStringAnsi(*(IntPtr*)&copy));
        NativeBuffer.Release(&copy);
        Assert.Equal(IntPtr.Zero, *(IntPtr*)&copy);

        CESeriesIscsiStorageSystem system = new CESeriesIscsiStorageSystem(), systemCopy = new CESeriesIscsiStorageSystem();
        ((byte*)&system)[0] = 7;
        ((byte*)&system)[1103] = 9;
        // Both marked bytes must reach the copy, so Assign copies the struct across that whole
        // span rather than only its first field.
        CESeriesIscsiStorageSystem.Assign(&systemCopy, &system);
        Assert.Equal(7, ((byte*)&systemCopy)[0]);
        Assert.Equal(9, ((byte*)&systemCopy)[1103]);
    }

    [Fact]
    public void ConnectRefusesWrongPasswordAndSilentAddress()
    {
        ESeriesDevice device = new ESeriesDevice();
        Assert.False(device.connect(Named("Array-One").Ip, "wrong"));
        Assert.Equal("The configuration password is wrong.", device.getLastError());
        // Array-Three gets no answer at its IPv4 address, but the next line reaches it over its
        // IPv6 address with the same password.
        Assert.False(device.connect(Named("Array-Three").Ip, "charlie"));
        Assert.Contains("No disk array answers at", device.getLastError());
        Assert.True(device.connect(Named("Array-Three").Ipv6, "charlie"));
    }

    [Fact]
    public void ArrayRefusesEmptyNameWrongCurrentPasswordAndNonAddress()
    {
        ESeriesDevice device = Connected("Array-One");
        // A name of a single space is refused as empty, so whitespace alone does not count as a
        // name.
        Assert.False(device.setStorageArrayName(" "));
        Assert.Equal("The name of a disk array must not be empty.", device.getLastError());
        Assert.False(device.setStorageArrayPassword("wrong", "new"));
        Assert.Equal("The current password is wrong.", device.getLastError());
        // The refused change leaves the password the device holds unchanged.
        Assert.Equal("alpha", device.getPassword());
        Assert.True(device.setStorageArrayPassword("alpha", "new"));
        Assert.Equal("new", device.getPassword());
        PortResult ports;
        Assert.True(device.getPortInformation(out ports, true));
        ISCSIInterface port = ports.iscsiPort[1];
        port.ip = "fe80::1";
        // An IPv6 address is refused for an iSCSI port; the retry below changes the subnet mask
        // too, and the re-read shows that the mask reached the array.
        Assert.False(device.setIscsiPort(port));
        Assert.Equal("'fe80::1' is not an IPv4 address.", device.getLastError());
        port.subnetMask = "255.255.0.0";
        port.ip = "127.0.102.2";
        Assert.True(device.setIscsiPort(port));
        Assert.True(device.getPortInformation(out ports));
        Assert.Equal("255.255.0.0", ports.iscsiPort[1].subnetMask);
    }

    [Fact]
    public void DiscoveryFailsOnceReleased()
    {
        ESeriesDiscoverer discoverer = new ESeriesDiscoverer();
        Assert.Equal(2, discoverer.discoverArrays(2).Count);
        discoverer.Dispose();
        // After Dispose, discovery returns null instead of a list, and the reason is kept for
        // getLastError.
        Assert.Null(discoverer.discoverArrays(256));
        Assert.Equal("The discoverer has been released.", discoverer.getLastError());
    }
}
