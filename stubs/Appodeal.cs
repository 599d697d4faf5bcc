// Stand-in for the Appodeal ads SDK (namespaces AppodealAds.Unity.Api and .Common): no ad network is
// reached; a type passed to initialize is loaded while hasFill is on, and show plays the listener's
// callbacks as a watched ad would.
using System.Collections.Generic;
using UnityEngine;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
    public interface IInterstitialAdListener
    {
        void onInterstitialShown();
        void onInterstitialClosed();
    }

    public interface ISkippableVideoAdListener
    {
        void onSkippableVideoShown();
        void onSkippableVideoFinished();
        void onSkippableVideoClosed();
    }

    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoShown();
        void onRewardedVideoFinished(int amount, string name);
        void onRewardedVideoClosed();
    }

    public interface IPermissionGrantedListener
    {
        void writeExternalStorageResponse(int result);
        void accessCoarseLocationResponse(int result);
    }
}

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int SKIPPABLE_VIDEO = 2;
        public const int REWARDED_VIDEO = 4;

        // Whether the ad networks have an ad to fill a request; off plays "no ad to show".
        public static bool hasFill = true;
        public static List<int> shown = new List<int>();

        static int initializedTypes;
        static IInterstitialAdListener interstitialListener;
        static ISkippableVideoAdListener skippableListener;
        static IRewardedVideoAdListener rewardedListener;

        // Settings of the real SDK that change nothing here.
        public static void disableNetwork(string network) { }
        public static void setLogging(bool logging) { }
        public static void setTesting(bool testing) { }
        public static void confirm(int adTypes) { }

        public static void initialize(string appKey, int adTypes)
        {
            initializedTypes |= adTypes;
        }

        public static void setInterstitialCallbacks(IInterstitialAdListener listener) { interstitialListener = listener; }
        public static void setSkippableVideoCallbacks(ISkippableVideoAdListener listener) { skippableListener = listener; }
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { rewardedListener = listener; }

        public static bool isLoaded(int adType)
        {
            return hasFill && (initializedTypes & adType) != 0;
        }

        /// <summary>
        /// Listener callbacks run inside show, before it returns; in the real SDK they arrive
        /// later, as the ad plays and closes.
        /// </summary>
        public static bool show(int adTypes)
        {
            foreach (int type in new int[] { INTERSTITIAL, SKIPPABLE_VIDEO, REWARDED_VIDEO })
            {
                if ((adTypes & type) == 0 || !isLoaded(type))
                    continue;
                shown.Add(type);
                Debug.Log("Appodeal shows ad type " + type);
                if (type == INTERSTITIAL && interstitialListener != null)
                {
                    interstitialListener.onInterstitialShown();
                    interstitialListener.onInterstitialClosed();
                }
                else if (type == SKIPPABLE_VIDEO && skippableListener != null)
                {
                    skippableListener.onSkippableVideoShown();
                    skippableListener.onSkippableVideoFinished();
                    skippableListener.onSkippableVideoClosed();
                }
                else if (type == REWARDED_VIDEO && rewardedListener != null)
                {
                    rewardedListener.onRewardedVideoShown();
                    // Every rewarded video pays 1 of "reward" here; the real SDK passes the amount
                    // and name set for the placement.
                    rewardedListener.onRewardedVideoFinished(1, "reward");
                    rewardedListener.onRewardedVideoClosed();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both permissions are answered at once with 0, without asking; the real SDK asks the
        /// person and answers later.
        /// </summary>
        public static void requestAndroidMPermissions(IPermissionGrantedListener listener)
        {
            listener.writeExternalStorageResponse(0);
            listener.accessCoarseLocationResponse(0);
        }
    }
}
