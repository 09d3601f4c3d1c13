// Stand-in for the AdMob ad plug-in (an ad service, not rebuilt): there is no ad network here. The host
// raises the agent's events as the network would; an ad request is only logged.
using System;
using UnityEngine;

public static class AdmobAdAgent
{
    public static Action OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication,
        OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial,
        OnLeaveApplicationInterstitial, OnAdShown, OnAdHidden;
    public static Action<string> OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;

    static GameObject retained;

    // Keeps the first object across scene loads and destroys any later one while the first lives.
    public static void RetainGameObject(ref bool instanceFound, GameObject gameObject)
    {
        if (instanceFound && retained) {
            UnityEngine.Object.Destroy(gameObject);
            return;
        }
        instanceFound = true;
        retained = gameObject;
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
    }
}

public class AdmobAd
{
    internal static AdmobAd instance;

    public static AdmobAd Instance() => instance ??= new AdmobAd();

    public void LoadInterstitialAd(bool isHidden) => Debug.Log("AdmobAd: interstitial ad requested");
}
