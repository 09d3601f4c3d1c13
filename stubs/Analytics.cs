// Stand-in for the Google Analytics plug-in (an analytics service, not rebuilt): a hit is logged, not sent.
using UnityEngine;

public class Analytics
{
    public static readonly Analytics gua = new Analytics();

    public void sendEventHit(string eventCategory, string eventAction, string eventLabel) =>
        Debug.Log("Analytics event: " + eventCategory + " / " + eventAction + " / " + eventLabel);
}
