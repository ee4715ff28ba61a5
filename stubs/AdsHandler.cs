// Stand-in for the ad networks' AdsHandler (Admob, Unity Ads, Chartboost): it shows no ad; each call logs and records which network was asked.
using System.Collections.Generic;
using UnityEngine;

public class AdsHandler
{
    public static AdsHandler Instance { get; } = new AdsHandler();
    public readonly List<string> Asked = new List<string>();

    void Ask(string network) { Debug.Log("Ad asked of " + network + " (stand-in: nothing shown)"); Asked.Add(network); }
    public void ShowIntestitialAdmob() => Ask("Admob");
    public void ShowUnityAd() => Ask("Unity");
    public void ShowChartbost() => Ask("Chartboost");
}
