/*
 * Initializes Unity Ads in Awake and offers three public show methods. They differ only in which
 * result callback they attach, and each callback just writes a log line for Finished, Skipped or
 * Failed. An empty zone string becomes null so that the SDK uses its default zone. When the ad is
 * not ready nothing is shown and no callback runs. WaitForAd pauses time while an ad is showing
 * and then restores the earlier scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine;


public class UnityAdsForAdvertisment : MonoBehaviour
{
    /// <summary>
    /// Serialized, so the Inspector value replaces this initializer.
    /// </summary>
    [SerializeField] private string gameID = "YOUR_UNITY_ADS_GAME_ID";

    private void Awake()
    {
        // The second argument false turns test mode off. Running this in Awake starts
        // initialization before any Start method or button can request an ad.
        Advertisement.Initialize(gameID, false);
    }

    public void ShowAd(string zone = "")
    {
        // Only the exact empty string is turned into null; a null argument passes through
        // unchanged.
        if (string.Equals(zone, string.Empty))
        {
            zone = null;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;

        // Ads are not queued or retried; a call made before the ad is loaded does nothing.
        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }
    }

    /// <summary>
    /// Runs after the ad closes. No branch changes game state; each only logs.
    /// </summary>
    private void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                Debug.Log("Unity ad show");
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
        
    }

    /// <summary>
    /// Same flow as ShowAd, with MoreMovesAdCallbackhandler as the callback.
    /// </summary>
    public void MoreMovesAd(string zone = "")
    {
        if (string.Equals(zone, string.Empty))
        {
            zone = null;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = MoreMovesAdCallbackhandler;

        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }
    }

    private void MoreMovesAdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Moves Ad Finished. Rewarding player...");
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }

    /// <summary>
    /// Same flow as ShowAd, with MoreLivesAdCallbackhandler as the callback.
    /// </summary>
    public void MoreLivesAd(string zone = "")
    {
        if (string.Equals(zone, string.Empty))
        {
            zone = null;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = MoreLivesAdCallbackhandler;

        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }
    }

    private void MoreLivesAdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }

    /// <summary>
    /// Coroutines still advance each frame while timeScale is 0, so this can freeze the game, wait
    /// one frame before polling isShowing, and then put the saved scale back, for example 1 → 0 →
    /// 1.
    /// </summary>
    IEnumerator WaitForAd()
    {
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;

        yield return null;

        while (Advertisement.isShowing)
            yield return null;

        Time.timeScale = currentTimeScale;
    }
}
