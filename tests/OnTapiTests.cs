/*
 * Exercises the storage-system device wrapper against a simulated system that OnTapSystem.Load
 * sets up and the constructor keeps as m_system. Because xUnit constructs the class once per test,
 * each test gets a fresh m_device. Connect opens it with the system's own address, user and
 * password and fails the test with the returned reason. Every call returns a ConnectionResult read
 * through succeeded and getReason, and tests check m_system's Initiators map and Luns list to see
 * that a call reached the system. Mapping progress and cancellation go through a callback set on
 * the device before addIqns runs.
 */
using System.Collections;
using System.Collections.Generic;
using OnTapi;
using OnTapSdk;
using Xunit;

public class OnTapiTests
{
    readonly OnTapSystem m_system;
    readonly OnTapiDevice m_device = new OnTapiDevice();

    public OnTapiTests()
    {
        OnTapSystem.Load();
        m_system = OnTapSystem.Current;
    }

    void Connect()
    {
        ConnectionResult result = m_device.connect(m_system.Address, m_system.User, m_system.Password);
        Assert.True(result.succeeded(), result.getReason());
    }

    // Job 13; calls after disconnect fail, and deleteAllLuns then calls no handler.
    [Fact]
    public void ConnectAndDisconnect()
    {
        Connect();
        // The call succeeds while connected, so the refusal after disconnect comes from the
        // disconnect alone.
        Assert.True(m_device.removeAllIqns().succeeded());
        m_device.disconnect();
        m_device.disconnect();
        ConnectionResult result = m_device.removeAllIqns();
        Assert.False(result.succeeded());
        Assert.Equal("Not connected to the OnTap system.", result.getReason());
        // The handler fails the test if it is ever invoked.
        m_device.deleteAllLuns(delegate { Assert.True(false, "no handler without a connection"); });
        // Dispose after a disconnect must not throw.
        m_device.Dispose();
    }

    [Fact]
    public void ConnectRefusesWrongPasswordAndSilentAddress()
    {
        ConnectionResult result = m_device.connect(m_system.Address, m_system.User, "wrong");
        Assert.Equal("The user name or password is wrong.", result.getReason());
        // For an address where nothing answers, the reason names that address.
        result = m_device.connect("192.0.2.50", m_system.User, m_system.Password);
        Assert.False(result.succeeded());
        Assert.Equal("No OnTap system answers at 192.0.2.50.", result.getReason());
        // After two failed connects the device holds no connection, so this call is refused.
        Assert.False(m_device.addVrmIqn().succeeded());
    }

    // Job 14: the IQNs are added and mapped, with counts and progress; a known one needs replay.
    [Fact]
    public void AddIqnsMapsLunsAndReportsProgress()
    {
        Connect();
        List<string> progress = new List<string>();
        // With two IQNs, the handler is called for step 0 at 50 percent and for step 1 at 100
        // percent, giving the two recorded strings.
        m_device.setMappingCallbackHandler((step, percentage) => progress.Add(step + ":" + percentage));
        Assert.True(m_device.addIqns(new ArrayList { "iqn.2000-01.test:a", "iqn.2000-01.test:b" }, true).succeeded());
        Assert.Equal(new[] { "0:50", "1:100" }, progress);
        Assert.Equal(2U, m_device.getIqnCountToMap());
        Assert.Equal(2U, m_device.getCurrentIqnCount());
        Assert.Equal(m_system.Luns, m_system.Initiators["iqn.2000-01.test:b"]);
        Assert.True(m_device.addIqn("iqn.2000-01.test:c", false).succeeded());
        Assert.Empty(m_system.Initiators["iqn.2000-01.test:c"]);

        // Adding an initiator that is already known is refused, and passing true as the third
        // argument lets the same add go through and map its LUNs.
        ConnectionResult refused = m_device.addIqn("iqn.2000-01.test:c", false);
        Assert.Equal("The initiator iqn.2000-01.test:c is known already.", refused.getReason());
        Assert.True(m_device.addIqn("iqn.2000-01.test:c", true, true).succeeded());
        Assert.Equal(m_system.Luns, m_system.Initiators["iqn.2000-01.test:c"]);
    }

    // Job 14: cancelling from the mapping callback stops the rest.
    [Fact]
    public void CancelStopsAddingIqns()
    {
        Connect();
        // Cancelling from the first progress callback stops the loop, so only the first IQN is
        // counted and the second never reaches the system.
        m_device.setMappingCallbackHandler((step, percentage) => m_device.cancelSetup());
        ConnectionResult result = m_device.addIqns(new ArrayList { "iqn.2000-01.test:a", "iqn.2000-01.test:b" }, true);
        Assert.False(result.succeeded());
        Assert.Equal("The operation was cancelled.", result.getReason());
        Assert.Equal(1U, m_device.getCurrentIqnCount());
        Assert.False(m_system.Initiators.ContainsKey("iqn.2000-01.test:b"));
    }

    // Job 15.
    [Fact]
    public void VrmIqnIsAdded()
    {
        Connect();
        Assert.True(m_device.addVrmIqn().succeeded());
        Assert.Contains(m_system.VrmIqn, m_system.Initiators.Keys);
    }

    // Job 16.
    [Fact]
    public void RemoveAllIqnsEmptiesTheSystem()
    {
        Connect();
        Assert.True(m_device.removeAllIqns().succeeded());
        Assert.Empty(m_system.Initiators);
    }

    // Job 17.
    [Fact]
    public void DeleteAllLunsHandsTheResultToTheHandler()
    {
        Connect();
        ConnectionResult handed = null;
        // The handler must run before deleteAllLuns returns, because the next line reads its
        // result at once.
        m_device.deleteAllLuns(result => handed = result);
        Assert.True(handed.succeeded());
        Assert.Empty(m_system.Luns);
        // The preset initiator keeps its entry but loses all of its LUNs.
        Assert.Empty(m_system.Initiators["iqn.1991-05.com.microsoft:server1"]);
    }
}
