// A plain stand-in for the ad services (banners, native ads, interstitials): it shows no ad and uses no
// network. Each call prints and records its own name, so that a run and a test can see which ad was asked for.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine.Advertisements
{
    class Advertisement { } // only so that GManager's using finds its namespace
}

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();
    public List<string> asked = new List<string>();

    void Ask([CallerMemberName] string name = "")
    {
        asked.Add(name);
        Console.WriteLine("ad: " + name);
    }

    public void HideBanner() => Ask();
    public void HideBanner_native() => Ask();
    public void ShowBannerAtTop() => Ask();
    public void ShowBannerAtTopLeft() => Ask();
    public void native_admob() => Ask();
    public void ShowInterstitial() => Ask();
    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp() => Ask();
    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp() => Ask();
    public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial() => Ask();
    public void panchdaspandrah() => Ask();
}
