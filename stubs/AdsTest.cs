// Stand-in for the game's ad and store-link service (AdsTest): prints what was asked; nothing is
// shown, bought or paid.
using UnityEngine;

public static class AdsTest
{
    public static void _ShowAdmobIntertitial()
    {
        Debug.Log("AdMob interstitial asked for");
    }
    public static void MoreApps()
    {
        Debug.Log("More apps store page asked for");
    }
    public static void RateUs()
    {
        Debug.Log("Rate us store page asked for");
    }
}
