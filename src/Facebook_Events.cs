using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Persistent singleton that logs the game's Facebook app events.
/// </summary>
public class Facebook_Events : MonoBehaviour
{
    private static Facebook_Events _instance;
    public static Facebook_Events Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject eventsObject = new GameObject("Facebook_Events");
                eventsObject.AddComponent<Facebook_Events>();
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
    }

    public void FacebookLogin()
    {
        FB.LogAppEvent("FacebookLogin");
    }

    /// <summary>
    /// The number of friends invited is the event's value.
    /// </summary>
    public void FBInvite(int count)
    {
        FB.LogAppEvent("FBInvite", count);
    }

    public void FBShare()
    {
        FB.LogAppEvent("FBShare");
    }
}
