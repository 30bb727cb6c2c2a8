/*
 * Makes every public OnTapiDevice call against the system named by the address, user and password
 * arguments, printing each result. The second addIqn of host1 sets the replay flag, and
 * removeAllIqns runs again after disconnect.
 */
using System;
using System.Collections;
using OnTapi;

// Connects to the OnTap system and makes each public call of OnTapiDevice, printing each result.
// Usage: OnTapiExample <address> <admin user> <password>
class Program
{
    static void Print(string call, ConnectionResult result)
    {
        Console.WriteLine(call + ": " + (result.succeeded() ? "succeeded" : "failed: " + result.getReason()));
    }

    static void Main(string[] args)
    {
        using (OnTapiDevice device = new OnTapiDevice())
        {
            Print("connect", device.connect(args[0], args[1], args[2]));
            // Set before the adding calls so that the mapping progress they report gets printed.
            device.setMappingCallbackHandler(delegate(int step, int percentage)
            {
                Console.WriteLine("  mapping: IQN " + step + ", " + percentage + " %");
            });
            Print("addIqn", device.addIqn("iqn.1991-05.com.example:host1", true));
            Print("addIqn again, replayed", device.addIqn("iqn.1991-05.com.example:host1", true, true));
            Print("addIqns", device.addIqns(new ArrayList { "iqn.1991-05.com.example:host2", "iqn.1991-05.com.example:host3" }, true));
            Console.WriteLine("IQNs to map: " + device.getIqnCountToMap() + ", mapped: " + device.getCurrentIqnCount());
            Print("addVrmIqn", device.addVrmIqn());
            Print("removeAllIqns", device.removeAllIqns());
            device.cancelSetup();
            // deleteAllLuns hands its result to this callback rather than returning it.
            device.deleteAllLuns(delegate(ConnectionResult result) { Print("deleteAllLuns", result); });
            device.disconnect();
            Print("removeAllIqns after disconnect", device.removeAllIqns());
        }
    }
}
