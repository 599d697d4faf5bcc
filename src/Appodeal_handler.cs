/*
 * Wraps the Appodeal ad SDK in one persistent component reached through Instance and listens to
 * its interstitial, skippable video, rewarded video and permission callbacks. Awake keeps the
 * first instance and asks for Android permissions; Start disables four networks, initializes the
 * three ad types and then registers this object for their callbacks. Rewarded videos carry state:
 * showRewardedVideo stores a callback in completed, and when the SDK reports a finished video the
 * reward is queued to the main thread dispatcher, which invokes the callback with 50 and clears
 * it. Other show methods pass requests straight to Appodeal without keeping state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UI;

public class Appodeal_handler : MonoBehaviour, IInterstitialAdListener, IRewardedVideoAdListener, ISkippableVideoAdListener, IPermissionGrantedListener
{
    public delegate void OnRewardedCompleted(int amount);
    /// <summary>
    /// Reward callback for the rewarded video being shown; stored only when a video is loaded and
    /// shown, invoked once by RewardCallBack and then reset to null.
    /// </summary>
    public OnRewardedCompleted completed = null;
    private string appKey = "YOUR_APPODEAL_APP_KEY";

    private static Appodeal_handler _instance;
    public static Appodeal_handler Instance
    {
        get
        {
            // AddComponent runs Awake immediately, which assigns _instance, so the getter returns
            // the new component instead of null.
            if (_instance == null)
            {
                GameObject Appodeal_Object = new GameObject("Appodeal_Handler");
                Appodeal_Object.AddComponent<Appodeal_handler>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance != null)
            Destroy(this.gameObject);
        else
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }

        // The answers arrive through writeExternalStorageResponse and
        // accessCoarseLocationResponse, since this object is passed as the listener.
        Appodeal.requestAndroidMPermissions(this);
    }

    // Use this for initialization
    public void Start()
    {
        Appodeal.disableNetwork("cheetah");
        Appodeal.disableNetwork("yandex");
        Appodeal.disableNetwork("amazon");
        Appodeal.disableNetwork("amazon_ads");

        Appodeal.setLogging(true);

        Appodeal.setTesting(false);

        Appodeal.confirm(Appodeal.SKIPPABLE_VIDEO);

        // The three ad types are combined with bitwise OR into one mask, so a single initialize
        // call covers all of them.
        Appodeal.initialize(appKey, Appodeal.REWARDED_VIDEO | Appodeal.SKIPPABLE_VIDEO | Appodeal.INTERSTITIAL);

        // Unity event handler, it is necessary to add event handlers methods
        Appodeal.setInterstitialCallbacks(this);
        Appodeal.setSkippableVideoCallbacks(this);
        Appodeal.setRewardedVideoCallbacks(this);
    }

    /**********************************************************************************/
    // Show Interstitial
    public void showInterstitial()
    {
        Debug.Log("Show interstitial");
        Appodeal.show(Appodeal.INTERSTITIAL);
    }


    /**********************************************************************************/
    // Show Skippable Video
    public void showSkippableVideo()
    {
        Appodeal.show(Appodeal.SKIPPABLE_VIDEO);
    }


    /**********************************************************************************/
    // Show Rewarded Video
    public void showRewardedVideo()
    {
        showRewardedVideo(null);
    }

    public void showRewardedVideo(OnRewardedCompleted completed)
    {
        Debug.Log(" showRewardedVideo");

        
        // Checks the load state first: when no rewarded video is ready, the caller's callback is
        // not stored and the HUD is told instead, so completed keeps whatever value it had.
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            Appodeal.show(Appodeal.REWARDED_VIDEO);
            // Stored only on this path; the parameterless overload passes null, which clears a
            // callback left from an earlier show.
            this.completed = completed;
            Debug.Log(" showRewardedVideo on");
        }
        else
        {

            Debug.Log(" showRewardedVideo off");
            HUDManager.self.OnClickNoAdsAvailable();
        }
    }

    /**********************************************************************************/
    // Show interstitial or Video
    public void showInterstitialOrVideo()
    {
        Debug.Log("showInterstitialOrVideo");
        // Both type flags are OR'd into one show request covering interstitial and skippable
        // video.
        Appodeal.show(Appodeal.INTERSTITIAL | Appodeal.SKIPPABLE_VIDEO);
    }

    public bool IsloadedInterstitial()
    {
        // Returns the SDK's load state as is; the three IsLoaded methods differ only in the type
        // flag they check.
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
        {
            return true;
        }

        return false;

    }

    public bool IsLoadedRewarded()
    {
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            return true;
        }

        return false;
    }

    public bool IsLoadedSkipable()
    {
        if (Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO))
        {
            return true;
        }

        return false;
    }

    // Incoming stubs - available when the listener is connected

    /**********************************************************************************/
    /******************************* Interstitial Ad Events  **************************/

    public void onInterstitialLoaded()
    {
        Debug.Log("Interstitial loaded");
    }
    public void onInterstitialFailedToLoad()
    {
        Debug.Log("Interstitial failed");
    }
    public void onInterstitialShown()
    {
        Debug.Log("Interstitial opened");

    }
    public void onInterstitialClicked()
    {
        Debug.Log("Interstitial clicked");
    }
    public void onInterstitialClosed()
    {
        Debug.Log("Interstitial closed");

    }

    /**********************************************************************************/
    /****************************** Skippable video Ad Events  ***********************/

    public void onSkippableVideoLoaded()
    {
        Debug.Log("Skippable Video loaded");

    }
    public void onSkippableVideoFailedToLoad()
    {
        Debug.Log("Skippable Video failed");
    }
    public void onSkippableVideoShown()
    {
        Debug.Log("Skippable Video opened");
    }
    public void onSkippableVideoClosed()
    {
        Debug.Log("Skippable Video closed");

    }
    public void onSkippableVideoFinished()
    {
        Debug.Log("Skippable Video finished");
    }


    /**********************************************************************************/
    /****************************** Rewarded Video Ad Events  ************************/

    public void onRewardedVideoLoaded()
    {
        Debug.Log("Rewarded Video loaded");

    }
    public void onRewardedVideoFailedToLoad()
    {
        Debug.Log("Rewarded Video failed");

    }
    public void onRewardedVideoShown()
    {
        Debug.Log("Rewarded Video opened");
    }
    public void onRewardedVideoClosed()
    {
        Debug.Log("Rewarded Video closed***************************");

    }
    public void onRewardedVideoFinished(int amount, string name)
    {
        Debug.Log("Rewarded Video Reward");

        // The SDK's amount and name are not used; the reward work is queued on
        // UnityMainThreadDispatcher so it runs from the dispatcher's queue instead of inside the
        // SDK callback.
        UnityMainThreadDispatcher.Instance().Enqueue(RewardCallBack());
    }
    private IEnumerator RewardCallBack()
	{
        Debug.Log("RewardCallBack ");
        // With a callback present it receives a fixed 50, the same value for every rewarded video.
        if (completed != null)
            completed(50);
        else
            Debug.Log("Rewarded Video closed completed is null");
        // Cleared after the call so a later finished video cannot invoke the same callback again;
        // VideosWatched below counts the video whether or not a callback existed.
        completed = null;
        AchievementsLeaderBoards.Instance.VideosWatched(1);
        yield return null;

    }

    /***************************************************/
    /******************** Permission Callback **********/

    public void writeExternalStorageResponse(int result)
    {
        // A result of 0 is treated as granted and any other value as refused; both branches only
        // log.
        if (result == 0)
        {
            Debug.Log("WRITE_EXTERNAL_STORAGE permission granted");
        }
        else
        {
            Debug.Log("WRITE_EXTERNAL_STORAGE permission grant refused");
        }
    }

    public void accessCoarseLocationResponse(int result)
    {
        if (result == 0)
        {
            Debug.Log("ACCESS_COARSE_LOCATION permission granted");
        }
        else
        {
            Debug.Log("ACCESS_COARSE_LOCATION permission grant refused");
        }
    }

}
