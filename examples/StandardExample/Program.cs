using System;
using vj_genericnet;

// Uses the generic client as a caller would: one instance for the process, disposed at the end.
class Program
{
    static void Main()
    {
        GenericClient first = GenericClient.instance();
        GenericClient second = GenericClient.instance();
        Console.WriteLine("instance() twice gives the same client: " + ReferenceEquals(first, second));
        first.Dispose();
        first.Dispose();
        Console.WriteLine("client disposed twice without error");
    }
}
