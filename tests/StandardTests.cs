/*
 * Checks that GenericClient.instance returns the same object on every call and, by reading the
 * private m_genericWrapper pointer through reflection, that Dispose clears it and a second Dispose
 * leaves it null without throwing.
 */
using System.Reflection;
using vj_genericnet;
using Xunit;

public class StandardTests
{
    // Job 18: one client for the process; Dispose destroys its native wrapper once.
    [Fact]
    public unsafe void ClientIsSingletonAndDisposeReleasesWrapperOnce()
    {
        GenericClient client = GenericClient.instance();
        Assert.Same(client, GenericClient.instance());
        FieldInfo field = typeof(GenericClient).GetField("m_genericWrapper", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.True(Pointer.Unbox(field.GetValue(client)) != null);
        client.Dispose();
        Assert.True(Pointer.Unbox(field.GetValue(client)) == null);
        client.Dispose();
        Assert.True(Pointer.Unbox(field.GetValue(client)) == null);
    }
}
