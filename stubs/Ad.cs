// Stand-in for the ad network: writes that an ad was asked for, and shows none.
using System;

public static class Ad
{
    public static void Show() => Console.WriteLine("Ad: asked for");
}
