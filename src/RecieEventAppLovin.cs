/*
 * Handles AppLovin event strings and acts only when a rewarded or interstitial ad is hidden. It
 * then preloads the next ads, grants the ad reward and sets time scale and volume back to 1.
 */
using UnityEngine;

public class RecieEventAppLovin : MonoBehaviour {

    private void onAppLovinEventReceived(string ev)
    {
        Debug.Log("onAppLovinEventReceived: " + ev);
        // The other matched event names do nothing.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
        }
        else if (ev.Contains("LOADEDINTER"))
        {
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            OnVideosHiden();
        }
        else if (ev.Contains("HIDDENINTER"))
        {
            OnVideosHiden();
        }
    }
    void OnVideosHiden()
    {
        AppLovin.PreloadInterstitial();
        AppLovin.LoadRewardedInterstitial();
        GetFreeCoins.instance.GiveRewardAds();
        Time.timeScale = 1.0f;
        AudioListener.volume = 1;
    }
}
