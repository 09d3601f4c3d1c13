/*
 * Logs ad lifecycle callbacks from the native ad plugin for both banner and interstitial ads, and
 * for interstitials also records analytics events and requests the next ad. Awake hands the static
 * _instanceFound flag and this game object to AdmobAdAgent.RetainGameObject, then creates the
 * AdmobAd singleton early. OnEnable and OnDisable attach and detach the same twelve handlers to
 * static events on AdmobAdAgent, so the handlers run only while this component is enabled. Logging
 * depends on the debug flag, but the analytics and reload calls run either way.
 */
using UnityEngine;

/// <summary>
/// Handles all the add at game start.
/// Both interstitial and banner versions
/// </summary>
public class AdmobAdListener : MonoBehaviour
{
    /// <summary>
    /// When true, each handler writes one line to the Unity console; analytics events and ad
    /// reloading happen whether or not it is set.
    /// </summary>
    public bool debug = true;

    /// <summary>
    /// Static, so one value is shared by every instance across scene loads; it is passed by
    /// reference so RetainGameObject can read and change it.
    /// </summary>
    static bool _instanceFound = false;


    void Awake()
    {
        AdmobAdAgent.RetainGameObject(ref _instanceFound, gameObject);

        // The returned instance is discarded; the call is made only so the singleton is created
        // during Awake instead of at its first real use.
        AdmobAd.Instance(); // Force early Java AdAgent init in Android
    }

    void OnEnable()
    {
        // Hook into the notifications generated from this native plugin.
        AdmobAdAgent.OnReceiveAd += OnReceiveAd;
        // Every += here has a matching -= in OnDisable; because the events are static, a handler
        // left attached would keep this component referenced and keep running after it is disabled
        // or destroyed.
        AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
        AdmobAdAgent.OnPresentScreen += OnPresentScreen;
        AdmobAdAgent.OnDismissScreen += OnDismissScreen;
        AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;

        AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
        AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
        AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
        AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
        AdmobAdAgent.OnAdShown += OnAdShown;
        AdmobAdAgent.OnAdHidden += OnAdHidden;
    }

    void OnDisable()
    {
        AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
        AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
        AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
        AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
        AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;

        AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
        AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
        AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
        AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
        AdmobAdAgent.OnAdShown -= OnAdShown;
        AdmobAdAgent.OnAdHidden -= OnAdHidden;
    }

    void OnReceiveAd()
    {
        if (debug) {
            Debug.Log(GetType() + " - OnReceiveAd() Fired.");
        }
    }

    void OnFailedToReceiveAd(string err)
    {
        if (debug) {
            // err is whatever message the plugin supplies; it is only logged.
            Debug.Log(GetType() + " - OnFailedToReceiveAd() Fired. Error: " + err);
        }
    }

    void OnPresentScreen()
    {
        if (debug) {
            Debug.Log(GetType() + " - OnPresentScreen() Fired.");
        }
    }

    void OnDismissScreen()
    {
        if (debug) {
            Debug.Log(GetType() + " - OnDismissScreen() Fired.");
        }
    }

    void OnLeaveApplication()
    {
        if (debug) {
            Debug.Log(GetType() + " - OnLeaveApplication() Fired.");
        }
    }

    void OnReceiveAdInterstitial()
    {
        if (debug) {
            Debug.Log(GetType() + " - OnReceiveAdInterstitial() Fired.");
        }
    }

    void OnFailedToReceiveAdInterstitial(string err)
    {
        if (debug) {
            Debug.Log(GetType() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
        }
    }

    //Sends Google Analytics Analytics event
    void OnPresentScreenInterstitial()
    {
        if (debug) {
            Debug.Log(GetType() + " - OnPresentScreenInterstitial() Fired.");
        }


        // Counts one view each time an interstitial is presented, using the current scene name as
        // the label.
        Analytics.gua.sendEventHit("Admob", "User Sees advert", Application.loadedLevelName);
    }

    //Re-loads ad
    void OnDismissScreenInterstitial()
    {
        if (debug) {
            Debug.Log(GetType() + " - OnDismissScreenInterstitial() Fired.");
        }

        // Asks for a new interstitial as soon as the current one is closed; what the true argument
        // selects is decided inside LoadInterstitialAd.
        AdmobAd.Instance().LoadInterstitialAd(true);
    }
    
    //Sends Google Analytics Analytics event
    //Re-loads ad
    void OnLeaveApplicationInterstitial()
    {
        if (debug) {
            Debug.Log(GetType() + " - OnLeaveApplicationInterstitial() Fired.");
        }

        // Leaving the app from an interstitial is recorded as a click, with a different action
        // text from the view event.
        Analytics.gua.sendEventHit("Admob", "UserClicked advert", Application.loadedLevelName);
        // Reloads on this path as well as after a dismiss.
        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    void OnAdShown()
    {
        if (debug) {
            Debug.Log(GetType() + " - OnAdShown() Fired.");
        }
    }

    void OnAdHidden()
    {
        if (debug) {
            Debug.Log(GetType() + " - OnAdHidden() Fired.");
        }
    }
}
