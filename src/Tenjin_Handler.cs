/*
 * Forwards game events to the Tenjin SDK through one persistent scene object. Every method fetches
 * the SDK instance with the same key, so callers need only Tenjin_Handler.Instance and the method
 * for an event. Each method sends one fixed event name, some with a string value. The session
 * connects on start and again whenever the app returns from pause, and purchases go through
 * RevenueTracker as transactions.
 */
using UnityEngine;

public class Tenjin_Handler : MonoBehaviour
{
	private const string API_KEY = "YOUR_TENJIN_API_KEY";

	private static Tenjin_Handler _instance;

	public static Tenjin_Handler Instance
	{
		get
		{
			// Creating the object runs Awake right away, which fills _instance, so the first
			// access does not return null.
			if (_instance == null)
			{
				GameObject tenjinObject = new GameObject("Tenjin_Handler");
				tenjinObject.AddComponent<Tenjin_Handler>();
			}
			return _instance;
		}
	}

	private void Awake()
	{
		// A second copy destroys its own GameObject, so scenes holding this component never leave
		// two senders running.
		if (_instance != null)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		// Keeps the sender alive across scene loads so events from any scene reach the same
		// object.
		DontDestroyOnLoad(this);
	}

	private void Start()
	{
		// Start runs after Awake, so the first connection happens on the object's first frame
		// rather than at creation.
		Tenjin.getInstance(API_KEY).Connect();
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// Unity passes false when the app resumes, so only resuming reconnects; pausing sends
		// nothing.
		if (!pauseStatus)
		{
			Tenjin.getInstance(API_KEY).Connect();
		}
	}

	public void TutorialStarted()
	{
		Tenjin.getInstance(API_KEY).SendEvent("TutorialStarted");
	}

	public void TutorialCompleted()
	{
		Tenjin.getInstance(API_KEY).SendEvent("TutorialCompleted");
	}

	public void LevelUp(int level)
	{
		// The level goes as the event's value in text form, e.g. level 7 sends "LevelUp" with "7".
		Tenjin.getInstance(API_KEY).SendEvent("LevelUp", level.ToString());
	}

	public void FirePlace()
	{
		// Event names are literal strings sent as written, so the name here contains a space.
		Tenjin.getInstance(API_KEY).SendEvent("Fire Place");
	}

	public void Feeding()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Feeding");
	}

	public void Boxing()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Boxing");
	}

	public void Painting()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Painting");
	}

	public void Dancing()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Dancing");
	}

	public void Piano()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Piano");
	}

	public void PushUps()
	{
		Tenjin.getInstance(API_KEY).SendEvent("PushUps");
	}

	public void Bathing()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Bathing");
	}

	public void Brushing()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Brushing");
	}

	public void Sleeping()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Sleeping");
	}

	public void RockClimb()
	{
		Tenjin.getInstance(API_KEY).SendEvent("RockClimb");
	}

	public void WoodStack()
	{
		Tenjin.getInstance(API_KEY).SendEvent("WoodStack");
	}

	public void Swing()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Swing");
	}

	public void Farm()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Farm");
	}

	public void Yodel()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Yodel");
	}

	public void Jump()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Jump");
	}

	public void UnBlock()
	{
		Tenjin.getInstance(API_KEY).SendEvent("UnBlock");
	}

	public void Two048()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Two048");
	}

	public void FillGap()
	{
		Tenjin.getInstance(API_KEY).SendEvent("FillGap");
	}

	public void BubbleBlast()
	{
		Tenjin.getInstance(API_KEY).SendEvent("BubbleBlast");
	}

	public void UnBlockLevelComplete()
	{
		Tenjin.getInstance(API_KEY).SendEvent("UnBlockLevelComplete");
	}

	public void Football()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Football");
	}

	public void SpeakingTree()
	{
		Tenjin.getInstance(API_KEY).SendEvent("SpeakingTree");
	}

	public void Electricshock()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Electricshock");
	}

	public void ChristmasTree()
	{
		Tenjin.getInstance(API_KEY).SendEvent("ChristmasTree");
	}

	public void Flowers()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Flowers");
	}

	public void Mushrooms()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Mushrooms");
	}

	public void Well()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Well");
	}

	public void Horse()
	{
		Tenjin.getInstance(API_KEY).SendEvent("Horse");
	}

	public void HorseRide()
	{
		Tenjin.getInstance(API_KEY).SendEvent("HorseRide");
	}

	public void ToLivingRoom()
	{
		Tenjin.getInstance(API_KEY).SendEvent("ToLivingRoom");
	}

	public void ToLeisureRoom()
	{
		Tenjin.getInstance(API_KEY).SendEvent("ToLeisureRoom");
	}

	public void ToBathroom()
	{
		Tenjin.getInstance(API_KEY).SendEvent("ToBathroom");
	}

	public void ToBedroom()
	{
		Tenjin.getInstance(API_KEY).SendEvent("ToBedroom");
	}

	public void ToGarden()
	{
		Tenjin.getInstance(API_KEY).SendEvent("ToGarden");
	}

	public void MaxPotion()
	{
		Tenjin.getInstance(API_KEY).SendEvent("MaxPotion");
	}

	public void FoodPotion()
	{
		Tenjin.getInstance(API_KEY).SendEvent("FoodPotion");
	}

	public void EnergyPotion()
	{
		Tenjin.getInstance(API_KEY).SendEvent("EmergyPotion");
	}

	public void GiftBox()
	{
		Tenjin.getInstance(API_KEY).SendEvent("GiftBox");
	}

	public void WatchAd()
	{
		// The event name sent, "WatchedAd", differs from the method name; reports show the string.
		Tenjin.getInstance(API_KEY).SendEvent("WatchedAd");
	}

	public void Watch2xReward(string Minigame)
	{
		// The minigame name goes as the event's value, so one event name covers every minigame.
		Tenjin.getInstance(API_KEY).SendEvent("Watch2xReward", Minigame);
	}

	public void FBShareMinigame(string Minigame)
	{
		Tenjin.getInstance(API_KEY).SendEvent("FBShareMinigameScore", Minigame);
	}

	public void FacebookLogin()
	{
		Tenjin.getInstance(API_KEY).SendEvent("FacebookLogin");
	}

	public void FBShare()
	{
		Tenjin.getInstance(API_KEY).SendEvent("FBShare");
	}

	public void FBInvite(int count)
	{
		Tenjin.getInstance(API_KEY).SendEvent("FBInvite");
	}

	public void RevenueTracker(double priceAmount, string priceCurrency, string product)
	{
		// Records one purchase: product id, currency code, quantity fixed at 1, priceAmount as the
		// unit price, and null for the three trailing fields.
		Tenjin.getInstance(API_KEY).Transaction(product, priceCurrency, 1, priceAmount, null, null, null);
	}
}
