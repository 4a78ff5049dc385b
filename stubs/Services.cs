// Stand-ins for the app store, the ad network, and two assets that check_destination declares.
using System;

namespace SWS
{
    public class splineMove : UnityEngine.MonoBehaviour
    {
    }
}

// Every purchase is answered unpaid; only a test's own call may set PaidForTests.
public static class AppStore
{
    public static bool PaidForTests;

    public static bool Buy(string product)
    {
        Console.WriteLine("AppStore: " + product + " paid: " + PaidForTests);
        return PaidForTests;
    }
}

public static class AdNetwork
{
    public static void ShowInterstitial() => Console.WriteLine("AdNetwork: interstitial requested");
}

public class IndicatorTarget : UnityEngine.MonoBehaviour
{
}
