using UnityEngine;
using GameManage;

/// <summary>
/// The first-time tutorial; isTutorial is true while it runs.
/// </summary>
public class FtueTutorial : MonoBehaviour
{
    public static FtueTutorial instance;

    public bool isTutorial;

    void Awake()
    {
        instance = this;
        isTutorial = LevelDataManager.playerState.isFTUETutorial;
    }
}
