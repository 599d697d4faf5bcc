/*
 * Builds the game's objects in code and links each public field the game's scripts read: the HUD
 * and reward popup, localisation and tutorial, the teddy with its animation and sound, four room
 * cameras, the four-cell farm and a record button. It then reads the handlers' Instance getters.
 * The helpers make a named object inactive or place it at a point, set up a room camera that
 * follows the teddy, or fill a leisure-room framing.
 */
using UnityEngine;
using UnityEngine.UI;
using Misc;
using Player;
using Player.Garden;
using UI;

/// <summary>
/// The game's scene, built in code as the scene file would hold it.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Set in Load before any room camera is made; RoomCamera and Program read it.
    /// </summary>
    public static GameObject teddy;

    public static void Load()
    {
        GameObject hud = new GameObject("HUD");
        HUDManager hudManager = hud.AddComponent<HUDManager>();
        hudManager.fbconnectOnce = new GameObject("FBConnect").AddComponent<Button>();
        hudManager.noAdsPopup = Inactive("NoAdsPopup");

        GameObject rewardPopup = Inactive("RewardPopup");
        InstantRewardUI reward = new GameObject("InstantRewardUI").AddComponent<InstantRewardUI>();
        reward.popup = rewardPopup;
        // The Text sits on the inactive popup itself, so the reward text shows only once the popup
        // is turned on.
        reward.rewardText = rewardPopup.AddComponent<Text>();

        new GameObject("Localisation").AddComponent<Localisation>();
        new GameObject("FtueTutorial").AddComponent<FtueTutorial>();

        teddy = new GameObject("Teddy");
        teddy.AddComponent<Animator>();
        teddy.AddComponent<TeddyAnimator>();
        teddy.AddComponent<AudioSource>();
        TeddyAudio audio = teddy.AddComponent<TeddyAudio>();
        audio.Punch = new AudioClip[] { new AudioClip { name = "Punch1" }, new AudioClip { name = "Punch2" } };

        CameraLivingRoom livingRoom = RoomCamera<CameraLivingRoom>("LivingRoomCamera");
        livingRoom.focus = Place("Fireplace", 2f, 0f, 3f);
        livingRoom.chairTarget = Place("Chair", -2f, 0f, 1f);
        livingRoom.miniGameHeight = 2.5f;
        livingRoom.miniGameDistance = 4f;
        livingRoom.firePlaceDistance = 2f;
        livingRoom.chairDistance = 2.5f;

        CameraLeisureRoom leisureRoom = RoomCamera<CameraLeisureRoom>("LeisureRoomCamera");
        leisureRoom.boxingbag = Place("BoxingBag", 1f, 0f, 1f).gameObject;
        leisureRoom.boxingPos = Framing(leisureRoom.boxingbag.transform, 2.5f, 1.4f);
        leisureRoom.pushUpPos = Framing(Place("PushUpMat", 0f, 0f, -1f), 2f, 0.8f);
        leisureRoom.dancingPos = Framing(Place("DanceFloor", 0f, 0f, 2f), 4f, 1.8f);
        leisureRoom.pianoPos = Framing(Place("Piano", -1.5f, 0f, 1f), 2.2f, 1.2f);

        RoomCamera<CameraBathRoom>("BathRoomCamera").brushingTransform = Place("Mirror", 1f, 1.2f, 0.5f);
        RoomCamera<CameraSleeping>("SleepingCamera").gameDist = 1.5f;

        Farm farm = new GameObject("Farm").AddComponent<Farm>();
        farm.fieldCells = new FieldCell[4];
        for (int i = 0; i < farm.fieldCells.Length; i++)
        {
            farm.fieldCells[i] = new GameObject("FieldCell" + (i + 1)).AddComponent<FieldCell>();
            // Makes four cells, FieldCell1 to FieldCell4, each with its own progress bar object,
            // which SetFieldCell turns towards the camera.
            farm.fieldCells[i].progressBar = new GameObject("ProgressBar" + (i + 1));
        }
        farm.VegIcons = new Image[4];
        for (int i = 0; i < farm.VegIcons.Length; i++)
        {
            // Each index cast to VegetableType names its icon, from PUMPKINIcon for 0 to CORNIcon
            // for 3; the array's length of 4 matches the enum's four values.
            farm.VegIcons[i] = Inactive((Vegetable.VegetableType)i + "Icon").AddComponent<Image>();
        }

        GameObject recordButton = new GameObject("RecordButton");
        recordButton.AddComponent<Button>();
        recordButton.AddComponent<Animator>();
        recordButton.AddComponent<RecordingButton>();

        // The game's scripts reach the handlers through their Instance getters, which create them.
        object[] handlers = { Adjust_Handler.Instance, Tenjin_Handler.Instance, Appodeal_handler.Instance, Kidoz_Handler.Instance,
            EveryPlayHandler.Instance, FaceBook_Handler.Instance, Facebook_Events.Instance, AchievementsLeaderBoards.Instance };
    }

    static GameObject Inactive(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    static Transform Place(string name, float x, float y, float z)
    {
        Transform transform = new GameObject(name).transform;
        transform.position = new Vector3(x, y, z);
        return transform;
    }

    /// <summary>
    /// The start position (0, 1.5, -3) equals an origin target offset by camHeight 1.5 and camDist
    /// 3, the offset CameraController.Update keeps; teddy must already be set.
    /// </summary>
    static T RoomCamera<T>(string name) where T : CameraController, new()
    {
        GameObject cameraObject = new GameObject(name);
        cameraObject.transform.position = new Vector3(0f, 1.5f, -3f);
        cameraObject.AddComponent<Camera>();
        T camera = cameraObject.AddComponent<T>();
        camera.player = teddy.transform;
        camera.camDist = 3f;
        camera.camHeight = 1.5f;
        return camera;
    }

    static CameraLeisureRoom.CameraMiniGamePosition Framing(Transform target, float distance, float height)
    {
        // The local is only declared, so CameraMiniGamePosition must be a struct, and these three
        // assignments must cover all its fields before it is returned.
        CameraLeisureRoom.CameraMiniGamePosition framing;
        framing.target = target;
        framing.Distance = distance;
        framing.height = height;
        return framing;
    }
}
