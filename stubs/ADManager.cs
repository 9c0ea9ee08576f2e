// Stand-in for the ad service: it shows no ad, it prints each request and counts it.
using System;

public static class ADManager
{
    public static int requests;

    public static void ShowInterstitial()
    {
        requests++;
        Console.WriteLine("ad: interstitial requested");
    }

    public static void GameplayAd()
    {
        requests++;
        Console.WriteLine("ad: gameplay ad requested");
    }
}
