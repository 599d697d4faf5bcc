/*
 * Keeps one persistent component, reached through Instance, that toggles Everyplay recording and
 * rewards finished uploads. While enabled it listens to Everyplay.UploadDidComplete, and each
 * completed upload adds 30 lollipops and shows that reward.
 */
using UnityEngine;

public class EveryPlayHandler : MonoBehaviour
{
    private static EveryPlayHandler _instance;

    public static EveryPlayHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject everyplayObject = new GameObject("Everyplay_handler");
                everyplayObject.AddComponent<EveryPlayHandler>();
            }
            return _instance;
        }
    }

    void OnEnable()
    {
        Everyplay.UploadDidComplete += UploadCompleted;
    }

    void OnDisable()
    {
        // Unsubscribing on disable stops a disabled or destroyed handler from receiving upload
        // events.
        Everyplay.UploadDidComplete -= UploadCompleted;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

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
    }

    public void OnPressRecording()
    {
        Debug.Log("On press record");
        // A press starts recording only when none is running and Everyplay is ready, tagging it
        // with the player level; a press while recording stops it and opens the sharing modal. If
        // neither holds, the press does nothing.
        if (!Everyplay.IsRecording() && Everyplay.IsReadyForRecording())
        {
            Everyplay.StartRecording();
            Everyplay.SetMetadata("Player_Level", GameManage.LevelDataManager.Level);
            Debug.Log("On StartRecording");
        }
        else if (Everyplay.IsRecording())
        {
            Everyplay.StopRecording();
            ShareLastRecord();
            Debug.Log("On StopRecording");
        }
    }

    public void ShareLastRecord()
    {
        Everyplay.ShowSharingModal();
    }

    public void UploadCompleted(int ID)
    {
        // The upload ID is ignored; every completed upload grants the same 30.
        GameManage.LevelDataManager.AddLollipop(30, null);
        InstantRewardUI.self.RewardLollipop(30);
    }
}
