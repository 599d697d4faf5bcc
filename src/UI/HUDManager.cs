using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// The HUD of the rooms: the Facebook connect button and the popup that says no ad can be
    /// shown.
    /// </summary>
    public class HUDManager : MonoBehaviour
    {
        public static HUDManager self;

        public Button fbconnectOnce;
        public GameObject noAdsPopup;

        void Awake()
        {
            self = this;
        }

        public void OnClickNoAdsAvailable()
        {
            Debug.Log("No ads available");
            noAdsPopup.SetActive(true);
        }
    }
}
