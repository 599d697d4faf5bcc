/*
 * Keeps one persistent instance, created on the first read of Instance; its methods add a count to
 * one statistic of the saved player state and save it at once.
 */
using UnityEngine;
using GameManage;

/// <summary>
/// Persistent singleton that counts the player's achievements in the saved statistics.
/// </summary>
public class AchievementsLeaderBoards : MonoBehaviour
{
    private static AchievementsLeaderBoards _instance;
    public static AchievementsLeaderBoards Instance
    {
        get
        {
            // AddComponent runs Awake at once, which sets _instance, so the new object is
            // returned.
            if (_instance == null)
            {
                GameObject achievementsObject = new GameObject("AchievementsLeaderBoards");
                achievementsObject.AddComponent<AchievementsLeaderBoards>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        // A second copy destroys its own object, leaving the first as the instance.
        if (_instance != null)
            Destroy(this.gameObject);
        else
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
    }

    public void VideosWatched(int count)
    {
        LevelDataManager.playerState._VideosWatched += count;
        LevelDataManager.Save();
    }

    public void TeddyHit(int count)
    {
        LevelDataManager.playerState._TeddyHit += count;
        LevelDataManager.Save();
    }

    public void Sharing(int count)
    {
        LevelDataManager.playerState._Sharing += count;
        LevelDataManager.Save();
    }
}
