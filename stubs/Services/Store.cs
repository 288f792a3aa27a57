// Stand-in for the app store: no purchase is ever paid, and it says so.
using System;

public static class Store
{
    public static bool Purchase(string productId)
    {
        Console.WriteLine("Store: " + productId + " not paid");
        return false;
    }

    public static bool Restore()
    {
        Console.WriteLine("Store: nothing to restore");
        return false;
    }
}
