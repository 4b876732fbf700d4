// Stand-in for Google Mobile Ads, an ad service that is not rebuilt: the Api types that the
// interfaces in src/GoogleMobileAds/Common name, and the scene's GoogleMobileAdsDemoScript.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() { Console.WriteLine("GoogleMobileAds: interstitial shown"); }
}
