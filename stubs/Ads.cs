// Stand-in for the ad networks: no ad is fetched or shown. The rewarded video reports that it was
// skipped unless a test's own call sets WatchedToEnd; the interstitial loads at once and shows once
// per load.
using System;

public static class RewardedVideo
{
    public static bool WatchedToEnd;

    public static bool Show(string zone)
    {
        Console.WriteLine("Rewarded video " + zone + (WatchedToEnd ? " watched to the end" : " skipped"));
        return WatchedToEnd;
    }
}

public class Interstitial
{
    private readonly string unitId;
    private bool loaded;

    public Interstitial(string unitId)
    {
        this.unitId = unitId;
    }

    public void Load()
    {
        loaded = true;
        Console.WriteLine("Interstitial " + unitId + " loaded");
    }

    public bool IsLoaded()
    {
        return loaded;
    }

    public void Show()
    {
        loaded = false;
        Console.WriteLine("Interstitial " + unitId + " shown");
    }
}
