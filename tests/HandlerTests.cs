/*
 * Exercises the ad, analytics and social handlers against test doubles of their SDKs, checking the
 * events they send and the lollipops they pay into the shared player state. Each test runs in the
 * one scene that TestScene loads once per process, so handlers, HUD objects and player state carry
 * over from earlier tests. For that reason the tests compare against values read at their start
 * rather than against absolute totals. The doubles record calls and expose switches such as
 * hasFill, cancelNextDialog and pickedFriends, which a test sets before calling a handler.
 */
using System.Collections.Generic;
using System.Linq;
using AppodealAds.Unity.Api;
using com.adjust.sdk;
using Facebook.Unity;
using GameManage;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HandlerTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one, and Load returns
    /// at once after its first call.
    /// </summary>
    public HandlerTests()
    {
        TestScene.Load();
    }

    /// <summary>
    /// Reads the live count so a test can compare it before and after a handler call.
    /// </summary>
    static int Lollipops { get { return LevelDataManager.playerState.lollipops; } }

    [Fact]
    public void AdjustSendsMilestoneTokensOnlyAndRevenue()
    {
        // Clearing the shared record lets the assertions below index from zero despite events from
        // earlier tests.
        Adjust.tracked.Clear();
        Adjust_Handler.Instance.LevelUp(3);
        Adjust_Handler.Instance.LevelUp(0);
        // Neither level 3 nor level 0 produces an event, while level 4 below does.
        Assert.Empty(Adjust.tracked);

        Adjust_Handler.Instance.LevelUp(4);
        Adjust_Handler.Instance.Piano();
        Adjust_Handler.Instance.RevenueTracker(5, "EUR");
        // Each of the three calls adds one event in call order, so the revenue event is at index
        // 2.
        Assert.Equal(new[] { "poxivz", "7zzbxr", "43mu02" }, Adjust.tracked.Select(e => e.eventToken));
        Assert.Equal(5, Adjust.tracked[2].revenue);
        Assert.Equal("EUR", Adjust.tracked[2].currency);
        // A fractional amount is recorded as given, as the fourth entry.
        Adjust_Handler.Instance.RevenueTracker(0.99, "EUR");
        Assert.Equal(0.99, Adjust.tracked[3].revenue);
    }

    [Fact]
    public void TenjinConnectsOnResumeAndSendsEvents()
    {
        Tenjin tenjin = Tenjin.getInstance("YOUR_TENJIN_API_KEY");
        // Scene loading has already connected at least once.
        Assert.True(tenjin.connects >= 1);
        int connects = tenjin.connects;
        EngineLoop.Pause(true);
        EngineLoop.Pause(false);
        // One pause followed by one resume adds exactly one connect.
        Assert.Equal(connects + 1, tenjin.connects);

        tenjin.events.Clear();
        Tenjin_Handler.Instance.LevelUp(3);
        Tenjin_Handler.Instance.FBShareMinigame("Swing");
        Tenjin_Handler.Instance.RevenueTracker(0.99, "USD", "potion");
        // The transaction is recorded with a quantity of 1 alongside the price and currency.
        Assert.Equal(new[] { "LevelUp 3", "FBShareMinigameScore Swing", "Transaction potion 1 x 0.99 USD" }, tenjin.events);
    }

    [Fact]
    public void RewardedVideoPaysItsCallback50OnceAndCountsTheVideo()
    {
        Appodeal.hasFill = true;
        double watched = LevelDataManager.playerState._VideosWatched;
        int paid = 0;
        Appodeal_handler.Instance.showRewardedVideo(amount => paid += amount);
        // The payout is checked only after two frames, so it arrives through the frame loop rather
        // than inside the show call.
        EngineLoop.RunFrame();
        EngineLoop.RunFrame();
        Assert.Equal(50, paid);
        Assert.Equal(watched + 1, LevelDataManager.playerState._VideosWatched);
        // A late, repeated finish callback pays nothing more.
        Appodeal_handler.Instance.onRewardedVideoFinished(1, "reward");
        EngineLoop.RunFrame();
        // Still 50, because the callback passed to showRewardedVideo is not invoked a second time.
        Assert.Equal(50, paid);

        Appodeal_handler.Instance.showInterstitialOrVideo();
        // With fill available, the last ad shown is an interstitial, and a skippable ad still
        // reports loaded.
        Assert.Equal(Appodeal.INTERSTITIAL, Appodeal.shown.Last());
        Assert.True(Appodeal_handler.Instance.IsLoadedSkipable());
    }

    [Fact]
    public void NoRewardedVideoShowsNoAdsPopupAndPaysNothing()
    {
        // Hiding the popup first means its activation below can only come from this call.
        HUDManager.self.noAdsPopup.SetActive(false);
        Appodeal.hasFill = false;
        int paid = 0;
        Appodeal_handler.Instance.showRewardedVideo(amount => paid += amount);
        EngineLoop.RunFrame();
        Assert.False(Appodeal_handler.Instance.IsLoadedRewarded());
        // Fill is turned back on before the asserts, so later tests see it on even if an assert
        // fails.
        Appodeal.hasFill = true;
        Assert.Equal(0, paid);
        Assert.True(HUDManager.self.noAdsPopup.activeSelf);
    }

    [Fact]
    public void KidozPanelShowsOutsideTheTutorialOnlyAndHides()
    {
        FtueTutorial.instance.isTutorial = true;
        Kidoz_Handler.Instance.ShowPanel();
        // While the tutorial flag is set, ShowPanel adds no panel.
        Assert.False(KidozSDK.Kidoz.panelAdded);

        // The panel turns ready while the tutorial runs.
        KidozSDK.Kidoz.addPanelToView(KidozSDK.Kidoz.PANEL_TYPE.BOTTOM, KidozSDK.Kidoz.HANDLE_POSITION.START);
        // Adding the panel does not make it visible by itself, and ShowPanel still refuses during
        // the tutorial.
        Assert.False(KidozSDK.Kidoz.panelVisible);
        Kidoz_Handler.Instance.ShowPanel();
        Assert.False(KidozSDK.Kidoz.panelVisible);

        // Clearing the flag lets the same call show the panel that was already added.
        FtueTutorial.instance.isTutorial = false;
        Kidoz_Handler.Instance.ShowPanel();
        Assert.True(KidozSDK.Kidoz.panelVisible);
        Kidoz_Handler.Instance.HidePanel();
        Assert.False(KidozSDK.Kidoz.panelVisible);
    }

    /// <summary>
    /// Sends a pointer click through the Button, so its onClick listeners run as they would for a
    /// real tap.
    /// </summary>
    static void Click(GameObject button)
    {
        button.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
    }

    [Fact]
    public void RecordingButtonRecordsThenSharesAndUploadPays30()
    {
        GameObject button = GameObject.Find("RecordButton");
        Animator animator = button.GetComponent<Animator>();
        int lollipops = Lollipops;

        Click(button);
        // Recording starts after one frame, and the current level is stored in the metadata.
        EngineLoop.RunFrame();
        Assert.True(Everyplay.IsRecording());
        Assert.Equal(LevelDataManager.Level, Everyplay.metadata["Player_Level"]);
        Assert.True(animator.GetBool("Recording"));

        // The second click stops recording, and the 30-lollipop reward and its "+30" text appear
        // without another frame.
        Click(button);
        Assert.False(Everyplay.IsRecording());
        Assert.False(animator.GetBool("Recording"));
        Assert.Equal(lollipops + 30, Lollipops);
        Assert.Equal("+30", InstantRewardUI.self.rewardText.text);
    }

    [Fact]
    public void RecordingButtonIsNotInteractableWhereRecordingIsUnsupported()
    {
        // The flag is read while RecordingButton is added, so it is off only for that call and is
        // set back at once.
        Everyplay.recordingSupported = false;
        GameObject button = new GameObject("UnsupportedRecordButton");
        button.AddComponent<Button>();
        button.AddComponent<Animator>();
        button.AddComponent<RecordingButton>();
        Everyplay.recordingSupported = true;
        Assert.False(button.GetComponent<Button>().interactable);
        Object.Destroy(button);
    }

    /// <summary>
    /// Signs in only when needed, so these tests start signed in whatever earlier tests left
    /// behind.
    /// </summary>
    static void SignIn()
    {
        if (!FB.IsLoggedIn)
            FaceBook_Handler.Instance.FBSignin();
    }

    [Fact]
    public void FirstSignInPays150OnceEverAndACancelledOneNothing()
    {
        // Signing out and clearing the first-login flag makes the next successful sign-in count as
        // the first.
        FaceBook_Handler.Instance.FBSignout();
        LevelDataManager.isFacebookFirstLogin = false;
        HUDManager.self.fbconnectOnce.gameObject.SetActive(true);
        int lollipops = Lollipops;

        // A cancelled dialog pays nothing and leaves the connect button shown.
        FB.cancelNextDialog = true;
        FaceBook_Handler.Instance.FBSignin();
        Assert.Equal(lollipops, Lollipops);
        Assert.True(HUDManager.self.fbconnectOnce.gameObject.activeSelf);

        FB.appEvents.Clear();
        FaceBook_Handler.Instance.FBSignin();
        // The successful sign-in pays 150, hides the button and logs exactly one app event.
        Assert.Equal(lollipops + 150, Lollipops);
        Assert.False(HUDManager.self.fbconnectOnce.gameObject.activeSelf);
        Assert.Equal(new[] { "FacebookLogin" }, FB.appEvents);

        FaceBook_Handler.Instance.FBSignout();
        // After a sign-out and a reload of saved data, a further sign-in pays nothing, so the
        // once-ever reward survives persistence.
        LevelDataManager.Load();
        FaceBook_Handler.Instance.FBSignin();
        Assert.Equal(lollipops + 150, Lollipops);
    }

    [Fact]
    public void InvitePays50PerFriendAndNothingForNobodyOrCancelled()
    {
        SignIn();
        int lollipops = Lollipops;
        FB.appEvents.Clear();
        FB.pickedFriends = new List<string> { "11", "12", "13" };
        FaceBook_Handler.Instance.InviteFriends();
        // Three picked friends pay 3 × 50 = 150 and log one invite event that carries the count.
        Assert.Equal(lollipops + 150, Lollipops);
        Assert.Equal(new[] { "FBInvite 3" }, FB.appEvents);

        FB.pickedFriends = new List<string>();
        FaceBook_Handler.Instance.InviteFriends();
        FB.cancelNextDialog = true;
        FaceBook_Handler.Instance.InviteFriends();
        // An empty pick and a cancelled dialog each pay nothing and log nothing, leaving one
        // event.
        Assert.Equal(lollipops + 150, Lollipops);
        Assert.Single(FB.appEvents);

        // Recipients handed back as a list, as in the sample payload, pay the same way.
        FB.recipientsAsList = true;
        FB.pickedFriends = new List<string> { "14", "15" };
        FaceBook_Handler.Instance.InviteFriends();
        FB.recipientsAsList = false;
        // The two list-form recipients add 2 × 50 = 100, for +250 in all.
        Assert.Equal(lollipops + 250, Lollipops);
    }

    [Fact]
    public void SharePays30AndCountsAndACancelledShareNothing()
    {
        SignIn();
        int lollipops = Lollipops;
        double shares = LevelDataManager.playerState._Sharing;
        FaceBook_Handler.Instance.ShareApp();
        Assert.Equal(lollipops + 30, Lollipops);
        Assert.Equal(shares + 1, LevelDataManager.playerState._Sharing);

        // A cancelled share changes neither the lollipops nor the share counter.
        FB.cancelNextDialog = true;
        FaceBook_Handler.Instance.ShareApp();
        Assert.Equal(lollipops + 30, Lollipops);
        Assert.Equal(shares + 1, LevelDataManager.playerState._Sharing);
    }
}
