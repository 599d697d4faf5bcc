using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup that shows the lollipops just paid, such as "+30".
/// </summary>
public class InstantRewardUI : MonoBehaviour
{
    public static InstantRewardUI self;

    public GameObject popup;
    public Text rewardText;

    void Awake()
    {
        self = this;
    }

    public void RewardLollipop(int amount)
    {
        rewardText.text = "+" + amount;
        popup.SetActive(true);
        Debug.Log("Reward " + rewardText.text);
    }
}
