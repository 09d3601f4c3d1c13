/*
 * Checks the ad listener that the Intro scene creates: reopening Intro must leave one copy, its
 * interstitial handlers log and report analytics, and its debug and enabled flags decide what it
 * writes. The tests never show an ad; they call the static agent delegates directly and then read
 * the host's log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdTests : EngineTest
{
    /// <summary>
    /// Intro must have been opened first, or there is no listener to find.
    /// </summary>
    static AdmobAdListener Listener() => Object.FindObjectOfType<AdmobAdListener>();

    static void RaiseAll()
    {
        // The null-conditional call skips a delegate that has no subscriber. These ten events and
        // the two failure events below make the twelve lines expected with debug on.
        foreach (var raise in new[] { AdmobAdAgent.OnReceiveAd, AdmobAdAgent.OnPresentScreen, AdmobAdAgent.OnDismissScreen,
            AdmobAdAgent.OnLeaveApplication, AdmobAdAgent.OnReceiveAdInterstitial, AdmobAdAgent.OnPresentScreenInterstitial,
            AdmobAdAgent.OnDismissScreenInterstitial, AdmobAdAgent.OnLeaveApplicationInterstitial, AdmobAdAgent.OnAdShown, AdmobAdAgent.OnAdHidden })
            raise?.Invoke();
        AdmobAdAgent.OnFailedToReceiveAd?.Invoke("no fill");
        AdmobAdAgent.OnFailedToReceiveAdInterstitial?.Invoke("no fill");
    }

    [Fact]
    public void TheIntroListenerIsKeptOnceAndReportsInterstitials()
    {
        // Clearing the static instance means the first Open has to create the listener again, so
        // the assertion below tests this run's creation.
        AdmobAd.instance = null;
        Open("Intro");
        Assert.NotNull(AdmobAd.instance);
        Host.Click("Start");
        Open("Intro");
        // A second open of Intro must not add a second listener.
        Assert.Equal(1, Host.objects.Count(g => g.GetComponent<AdmobAdListener>()));
        Open("MainMenu");

        // The log is cleared so that it holds only these three events. Each "Fired." line must be
        // followed by its analytics event or ad request, in this order.
        Host.log.Clear();
        AdmobAdAgent.OnPresentScreenInterstitial();
        AdmobAdAgent.OnDismissScreenInterstitial();
        AdmobAdAgent.OnLeaveApplicationInterstitial();
        Assert.Equal(new[] {
            "AdmobAdListener - OnPresentScreenInterstitial() Fired.", "Analytics event: Admob / User Sees advert / MainMenu",
            "AdmobAdListener - OnDismissScreenInterstitial() Fired.", "AdmobAd: interstitial ad requested",
            "AdmobAdListener - OnLeaveApplicationInterstitial() Fired.", "Analytics event: Admob / UserClicked advert / MainMenu",
            "AdmobAd: interstitial ad requested" }, Host.Log);
    }

    [Theory]
    [InlineData(true, 12)]
    [InlineData(false, 0)]
    public void EachAgentEventIsLoggedByNameWhenDebugging(bool debug, int lines)
    {
        Open("Intro");
        Listener().debug = debug;
        Host.log.Clear();
        RaiseAll();
        Assert.Equal(lines, Host.Log.Count(l => l.StartsWith("AdmobAdListener - On") && l.Contains("() Fired.")));
        Assert.Equal(debug, Host.Log.Contains("AdmobAdListener - OnFailedToReceiveAdInterstitial() Fired. Error: no fill"));
        Assert.Equal(debug, Host.Log.Contains("AdmobAdListener - OnFailedToReceiveAd() Fired. Error: no fill"));
    }

    [Fact]
    public void ADisabledListenerHandlesNothing()
    {
        Open("Intro");
        Listener().enabled = false;
        Host.log.Clear();
        RaiseAll();
        Assert.Empty(Host.Log);
    }
}
