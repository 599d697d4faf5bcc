/*
 * Checks the game's save file, room cameras, teddy swipe reactions, timer and farm against the
 * stub engine, driving each frame by hand with EngineLoop.RunFrame. Camera tests go through
 * Offset, which runs one frame and then measures the camera against its current target. Tests that
 * change shared static values (Screen.width, the player's energy) put them back before asserting,
 * so a failed assertion does not leak the change into later tests.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GameManage;
using Misc;
using Player;
using Player.Garden;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each Fact, so TestScene.Load runs before every test.
    /// </summary>
    public GameTests()
    {
        TestScene.Load();
    }

    [Fact]
    public void NewPlayerStartsWithDefaultsAndTheStateSurvivesAReload()
    {
        // Removing the save first makes Load take the new-player path, which gives level 1, no
        // lollipops, teethDirt 50 and the tutorial on.
        File.Delete(LevelDataManager.SavePath);
        LevelDataManager.Load();
        Assert.Equal(1, LevelDataManager.Level);
        Assert.Equal(0, LevelDataManager.playerState.lollipops);
        Assert.Equal(50f, LevelDataManager.playerState.teethDirt);
        Assert.True(LevelDataManager.playerState.isFTUETutorial);

        LevelDataManager.AddLollipop(20);
        AchievementsLeaderBoards.Instance.TeddyHit(2);
        // No Save is called before this reload, so the assertions below hold only if AddLollipop
        // and TeddyHit write the save themselves.
        LevelDataManager.Load();
        Assert.Equal(20, LevelDataManager.playerState.lollipops);
        Assert.Equal(20, LevelDataManager.playerState._LollipopsEarned);
        Assert.Equal(2, LevelDataManager.playerState._TeddyHit);
    }

    [Fact]
    public void ASaveFromBeforeVersions2And3LoadsTheirDefaults()
    {
        // These values differ from the defaults on purpose: once their elements are stripped, a
        // reload that still shows 7, false or true would mean the old value leaked through instead
        // of the default.
        LevelDataManager.playerState.FruitJumpHighScore = 7;
        LevelDataManager.playerState.isFTUETutorial = false;
        LevelDataManager.playerState.appRated = true;
        LevelDataManager.playerState.hunger = 42f;
        LevelDataManager.Save();
        // These are the element names stripped from the saved XML to imitate a file written before
        // these fields existed; hunger is left in, so it must still read back as 42.
        string[] added = { "LastLogOutTime", "FruitJumpHighScore", "isFTUETutorial", "TutorialShown", "Two048HighScore", "FillGapHighScore", "appRated", "BubbleBlastHighScore" };
        XDocument save = XDocument.Load(LevelDataManager.SavePath);
        save.Root.Elements().Where(e => added.Contains(e.Name.LocalName)).Remove();
        save.Save(LevelDataManager.SavePath);

        LevelDataManager.Load();
        Assert.Equal(42f, LevelDataManager.playerState.hunger);
        Assert.Equal(0, LevelDataManager.playerState.FruitJumpHighScore);
        Assert.True(LevelDataManager.playerState.isFTUETutorial);
        Assert.False(LevelDataManager.playerState.appRated);
        Assert.Empty(LevelDataManager.playerState.TutorialShown);
    }

    /// <summary>
    /// Runs one frame so the controller can move, then returns camera minus target. The tests
    /// expect the listed offset after that single frame.
    /// </summary>
    static Vector3 Offset(CameraController camera)
    {
        EngineLoop.RunFrame();
        return camera.transform.position - camera.target.position;
    }

    [Fact]
    public void LivingRoomCameraFramesMiniGameFireplaceChairAndResets()
    {
        CameraLivingRoom camera = TestScene.Find<CameraLivingRoom>();
        Assert.Equal(new Vector3(0f, 1.5f, -3f), Offset(camera));
        camera.SetCameraForMiniGame();
        Assert.Equal(new Vector3(0f, 2.5f, -4f), Offset(camera));
        camera.ResetCamera();
        camera.SetCameraForFirePlace();
        // For the fireplace the target switches to focus and the distance shortens: the offset
        // goes from (0, 1.5, -3) to (0, 1.5, -2).
        Assert.Same(camera.focus, camera.target);
        Assert.Equal(new Vector3(0f, 1.5f, -2f), Offset(camera));
        camera.SetCameraForChair();
        Assert.Same(camera.chairTarget, camera.target);
        // Leaving the fireplace must restore both the player target and the default (0, 1.5, -3)
        // offset, even though the chair was set in between.
        camera.ResetCameraForFirePlace();
        Assert.Same(camera.player, camera.target);
        Assert.Equal(new Vector3(0f, 1.5f, -3f), Offset(camera));
    }

    [Fact]
    public void LeisureRoomCameraFramesEachGameAndResetsToStart()
    {
        CameraLeisureRoom camera = TestScene.Find<CameraLeisureRoom>();
        camera.SetCameraForPushUp();
        Assert.Same(camera.pushUpPos.target, camera.target);
        Assert.Equal(new Vector3(0f, 0.8f, -2f), Offset(camera));
        camera.SetCameraForDancing();
        Assert.Same(camera.dancingPos.target, camera.target);
        camera.SetCameraForBoxing();
        Assert.Equal(new Vector3(0f, 1.4f, -2.5f), Offset(camera));
        // The boxing shot is expected to register a BoxingBag entry in roomTargets.
        Assert.True(camera.roomTargets.ContainsKey("BoxingBag"));
        camera.ResetCamera();
        Assert.Same(camera.player, camera.target);
        Assert.Equal(new Vector3(0f, 1.5f, -3f), Offset(camera));
    }

    [Fact]
    public void PianoHeightFollowsTheScreenAspect()
    {
        CameraLeisureRoom camera = TestScene.Find<CameraLeisureRoom>();
        // At height 1080 these widths give aspects of about 1.78, 1.5, 1.33 and 1.25, which are
        // expected to map to heights 1.2, 1.5, 1.75 and 2. ToArray forces the lazy Select to run
        // now, before the width is reset below.
        float[] heights = new[] { 1920, 1620, 1440, 1350 }.Select(width =>
        {
            Screen.width = width;
            camera.SetCameraForPiano();
            return camera.camHeight;
        }).ToArray();
        Screen.width = 1920;
        Assert.Equal(new[] { 1.2f, 1.5f, 1.75f, 2f }, heights);
        Assert.Equal(2.2f, camera.camDist);
        camera.ResetCamera();
    }

    [Fact]
    public void BathroomCameraHoldsTheBrushingPoseAndSleepingCameraMovesIn()
    {
        CameraBathRoom bathroom = TestScene.Find<CameraBathRoom>();
        // The brushing pose is checked after one frame for both position and a rotation other than
        // identity.
        bathroom.SetTransformforBrushing();
        EngineLoop.RunFrame();
        Assert.Equal(bathroom.brushingTransform.position, bathroom.transform.position);
        Assert.NotEqual(Quaternion.identity, bathroom.transform.rotation);
        // No frame runs after ResetTransform, so the reset is expected to take effect at once, not
        // on the next Update.
        bathroom.ResetTransform();
        Assert.Equal(new Vector3(0f, 1.5f, -3f), bathroom.transform.position);
        Assert.Equal(Quaternion.identity, bathroom.transform.rotation);

        CameraSleeping sleeping = TestScene.Find<CameraSleeping>();
        sleeping.SetCamera();
        Assert.Equal(new Vector3(0f, 1.5f, -1.5f), Offset(sleeping));
        sleeping.ResetCamera();
        Assert.Equal(new Vector3(0f, 1.5f, -3f), Offset(sleeping));
    }

    [Fact]
    public void SwipesPlayTheHitCountItAndFallAfterTheMaximum()
    {
        Animator animator = Scene.teddy.GetComponent<Animator>();
        // The swipe handler is built directly over the teddy's TeddyAnimator; swipe is the running
        // hit count, passed by ref, and 2 is the maximum.
        TeddySwipeInteraction swipes = new TeddySwipeInteraction(Scene.teddy.GetComponent<TeddyAnimator>());
        LevelDataManager.playerState.energy = 100f;
        double hits = LevelDataManager.playerState._TeddyHit;
        int swipe = 0;
        // Two counted swipes play the cheek hits, pick a punch clip and add 2 to the stored
        // _TeddyHit.
        swipes.SwipeRight(2, ref swipe, true);
        Assert.Equal("HitCheekRight", animator.currentState);
        Assert.Contains(Scene.teddy.GetComponent<AudioSource>().lastPlayed, TeddyAudio.self.Punch);
        swipes.SwipeLeft(2, ref swipe, true);
        Assert.Equal("HitCheekLeft", animator.currentState);
        Assert.Equal(2, swipe);
        Assert.Equal(hits + 2, LevelDataManager.playerState._TeddyHit);

        // With false the swipe is not counted: the count stays 2 and the last animation stays.
        swipes.SwipeLeft(2, ref swipe, false);
        Assert.Equal("HitCheekLeft", animator.currentState);
        Assert.Equal(2, swipe);
        // A counted swipe past the maximum of 2 makes the teddy fall and resets the count to 0.
        swipes.SwipeLeft(2, ref swipe, true);
        Assert.Equal("FallDown", animator.currentState);
        Assert.Equal(0, swipe);

        // At TiredEnergy the same swipe plays the tired variant; energy goes back to 100 before
        // the assertion.
        LevelDataManager.playerState.energy = TeddyAnimator.TiredEnergy;
        swipes.SwipeRight(2, ref swipe, true);
        LevelDataManager.playerState.energy = 100f;
        Assert.Equal("Tired_HitRightCheek", animator.currentState);
    }

    [Fact]
    public void TimerRunsWhileTimeRemainsThenStopsOnceAndResets()
    {
        Timer timer = new Timer();
        int runs = 0, stops = 0;
        timer.timerRunEvent = () => runs++;
        timer.timerStopEvent = () => stops++;
        // Start is called again on each of 10 frames of 1/60 s. The 0.06 s spans 3.6 frames, and
        // the test expects four runs followed by a single stop.
        for (int i = 0; i < 10; i++)
        {
            timer.Start(0.06f);
            EngineLoop.RunFrame();
        }
        Assert.Equal(4, runs);
        Assert.Equal(1, stops);

        // After ResetTimer, Start alone, with no frame, is expected to fire the run event once
        // more (runs 4 to 5).
        timer.ResetTimer();
        timer.Start(0.06f);
        Assert.Equal(5, runs);
        // 2 minutes give 120 s; 1.5 hours give 1.5 × 3600 = 5400 s.
        Assert.Equal(120f, timer.MinuteToSecond(2f));
        Assert.Equal(5400f, timer.HourToSecond(1.5f));
    }

    [Fact]
    public void FarmRestoresCellsShowsProgressAndTheChosenIcon()
    {
        Farm farm = TestScene.Find<Farm>();
        FieldCell.FieldCellInfo[] infos = farm.fieldCells.Select(c => new FieldCell.FieldCellInfo()).ToArray();
        farm.SetFieldcells(infos);
        Assert.False(farm.IsAnyCropPlaneted());
        // Seeding infos[1] after SetFieldcells must still show in GetFieldcells and
        // IsAnyCropPlaneted. So the farm is expected to keep these same info objects, not copies.
        infos[1].isSeeded = true;
        Assert.Equal(infos, farm.GetFieldcells());
        Assert.True(farm.IsAnyCropPlaneted());

        farm.SetFieldCellProgressBar(Camera.main);
        // Only the seeded cell, index 1 of the four, should show a progress bar.
        Assert.Equal(new[] { false, true, false, false }, farm.fieldCells.Select(c => c.progressBar.activeSelf));
        // Disabling the bar of the seeded cell is expected to leave it shown; DisableFieldCells
        // below is what hides every cell and bar.
        farm.DisableFieldProgressBar(farm.fieldCells[1]);
        Assert.True(farm.fieldCells[1].progressBar.activeSelf);
        farm.DisableFieldCells();
        Assert.DoesNotContain(farm.fieldCells, c => c.gameObject.activeSelf || c.progressBar.activeSelf);

        farm.currentVegType = Vegetable.VegetableType.CORN;
        farm.EnableIcon();
        Assert.True(GameObject.Find("CORNIcon").activeSelf);
        Input.mousePosition = new Vector3(300f, 200f, 0f);
        // The argument is zero, yet the CORN icon (VegIcons[3]) is expected at
        // Input.mousePosition, so the icon follows the pointer rather than this value.
        farm.UpdateIcon(Vector2.zero);
        Assert.Equal(Input.mousePosition, farm.VegIcons[3].transform.position);
        farm.DisableIcon();
        Assert.DoesNotContain(farm.VegIcons, icon => icon.gameObject.activeSelf);
    }
}
