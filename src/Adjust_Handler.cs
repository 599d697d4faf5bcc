/*
 * Sends analytics events to the Adjust SDK from one persistent component reached through Instance.
 * The getter creates the component on first use, Awake records it and destroys later copies, and
 * every public method then builds an AdjustEvent with a fixed token and passes it to
 * Adjust.trackEvent. LevelUp sends an event only for selected levels, RevenueTracker attaches a
 * price and currency before tracking, and the remaining methods each track one token with no
 * parameters. No method reads or changes any state of this class besides the singleton reference.
 */
using UnityEngine;
using com.adjust.sdk;


public class Adjust_Handler : MonoBehaviour
{
    private AdjustConfig Config;
    /// <summary>
    /// Set only by Awake; holds the first component that woke, and is what Instance returns to
    /// every caller.
    /// </summary>
    private static Adjust_Handler _instance;
    public static Adjust_Handler Instance
    {
        get
        {
            // When no component exists yet, a new GameObject gets one; AddComponent runs Awake at
            // once, which stores it in _instance, so the return below sees the new component
            // rather than null.
            if (_instance == null)
            {
                GameObject Adjust_Object = new GameObject("Adjust_Handler");
                Adjust_Object.AddComponent<Adjust_Handler>();
            }
            return _instance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        // another instance already exists
        if (_instance != null)
            Destroy(this.gameObject);

        // otherwise we are the first version of this object
        else
        {
            // save our reference
            _instance = this;
            // Keeps the component across scene loads so later calls through Instance reach this
            // same object instead of spawning a new one; a second copy that wakes later finds
            // _instance set and destroys its own GameObject.
            DontDestroyOnLoad(this);
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only levels 2, 4, 6, 10, 20, 30, 40 and 50 map to a token; any other value, such as 3 or 0,
    /// falls through the switch and only the log line below is written. Calling with 10 twice sends
    /// the level-10 event twice, since nothing here remembers what was sent.
    /// </summary>
    public void LevelUp(int level)
    {
        Debug.Log("Level Up event Adjust");

        switch (level)
        {

            case 2:
                {
                    // Each case has its own block so every branch can declare a local named
                    // adjustEvent without a clash.
                    AdjustEvent adjustEvent = new AdjustEvent("cj4qds");
                    Adjust.trackEvent(adjustEvent);
                    break;
                }

            case 4:
                {
                    AdjustEvent adjustEvent = new AdjustEvent("poxivz");
                    Adjust.trackEvent(adjustEvent);
                    break;
                }

            case 6:
                {

                    AdjustEvent adjustEvent = new AdjustEvent("hp5l7c");
                    Adjust.trackEvent(adjustEvent);
                    break;
                }

            case 10:
                {
                    AdjustEvent adjustEvent = new AdjustEvent("r35yzb");
                    Adjust.trackEvent(adjustEvent);
                    break; 
                }

            case 20:
                {
                    AdjustEvent adjustEvent = new AdjustEvent("mgmbak");
                    Adjust.trackEvent(adjustEvent);
                    break; 
                }

            case 30:
                {
                    AdjustEvent adjustEvent = new AdjustEvent("aw0v8g");
                    Adjust.trackEvent(adjustEvent);
                    break; 
                }

            case 40:
                {
                    AdjustEvent adjustEvent = new AdjustEvent("3p958k");
                    Adjust.trackEvent(adjustEvent);
                    break; 
                }

            case 50:
                {
                    AdjustEvent adjustEvent = new AdjustEvent("qbgobs"); 
                    Adjust.trackEvent(adjustEvent);
                    break; 
                }
        }
    }

    /***************Object Click Event info***************/

    public void FirePlace()
    {
        // FirePlace is the only click method that also writes a log line before tracking.
        Debug.Log("Fire Place event Adjust");
        AdjustEvent adjustEvent = new AdjustEvent("cgdvl0");
        Adjust.trackEvent(adjustEvent);
    }

    public void Feeding()
    {
        // Click methods take no arguments: the token alone tells which object was used, so the
        // event carries no extra fields.
        AdjustEvent adjustEvent = new AdjustEvent("ixwi54");
        Adjust.trackEvent(adjustEvent);
    }

    public void Boxing()
    {
        AdjustEvent adjustEvent = new AdjustEvent("jlh7fe");
        Adjust.trackEvent(adjustEvent);
    }

    public void Painting()
    {
        AdjustEvent adjustEvent = new AdjustEvent("drhobc");
        Adjust.trackEvent(adjustEvent);
    }

    public void Dancing()
    {

        AdjustEvent adjustEvent = new AdjustEvent("maxjsm");
        Adjust.trackEvent(adjustEvent);
    }

    public void Piano()
    {
        AdjustEvent adjustEvent = new AdjustEvent("7zzbxr");
        Adjust.trackEvent(adjustEvent);
    }

    public void PushUps()
    {
        AdjustEvent adjustEvent = new AdjustEvent("iw2wfc");
        Adjust.trackEvent(adjustEvent);
    }

    public void Bathing()
    {
        AdjustEvent adjustEvent = new AdjustEvent("a87qws");
        Adjust.trackEvent(adjustEvent);
    }

    public void Brushing()
    {
        AdjustEvent adjustEvent = new AdjustEvent("bsi5qx");
        Adjust.trackEvent(adjustEvent);
    }

    public void Sleeping()
    {
        AdjustEvent adjustEvent = new AdjustEvent("48y0x3");
        Adjust.trackEvent(adjustEvent);
    }

    public void RockClimb()
    {
        AdjustEvent adjustEvent = new AdjustEvent("a4o08w");
        Adjust.trackEvent(adjustEvent);
    }

    public void WoodStack()
    {
        AdjustEvent adjustEvent = new AdjustEvent("b6rz5y");
        Adjust.trackEvent(adjustEvent);
    }

    public void Swing()
    {
        AdjustEvent adjustEvent = new AdjustEvent("9w084q");
        Adjust.trackEvent(adjustEvent);
    }

    public void Farm()
    {
        AdjustEvent adjustEvent = new AdjustEvent("3zojk2");
        Adjust.trackEvent(adjustEvent);
    }

    public void Yodel()
    {
        AdjustEvent adjustEvent = new AdjustEvent("maxjsm");
        Adjust.trackEvent(adjustEvent);
    }

    public void Jump()
    {
        AdjustEvent adjustEvent = new AdjustEvent("eafmv8");
        Adjust.trackEvent(adjustEvent);
    }

    public void UnBlock()
    {
        AdjustEvent adjustEvent = new AdjustEvent("duxki8");
        Adjust.trackEvent(adjustEvent);
    }

    public void Football()
    {
        AdjustEvent adjustEvent = new AdjustEvent("avt6fx");
        Adjust.trackEvent(adjustEvent);
    }

    public void SpeakingTree()
    {
        AdjustEvent adjustEvent = new AdjustEvent("4bw67v");
        Adjust.trackEvent(adjustEvent);
    }

    public void Horse()
    {
        AdjustEvent adjustEvent = new AdjustEvent("wxqrry");
        Adjust.trackEvent(adjustEvent);
    }

    public void HorseRide()
    {
        AdjustEvent adjustEvent = new AdjustEvent("4cd8l1");
        Adjust.trackEvent(adjustEvent);
    }

    public void Electricshock()
    {
        AdjustEvent adjustEvent = new AdjustEvent("i8ei5j");
        Adjust.trackEvent(adjustEvent);
    }

    public void ChristmasTree()
    {
        AdjustEvent adjustEvent = new AdjustEvent("r3pjy1");
        Adjust.trackEvent(adjustEvent);
    }

    public void Flowers()
    {
        AdjustEvent adjustEvent = new AdjustEvent("bigq1l");
        Adjust.trackEvent(adjustEvent);
    }

    public void Mushrooms()
    {
        AdjustEvent adjustEvent = new AdjustEvent("howpw9");
        Adjust.trackEvent(adjustEvent);
    }

    public void Well()
    {
        AdjustEvent adjustEvent = new AdjustEvent("h8ugyd");
        Adjust.trackEvent(adjustEvent);
    }

    /*****************ScrollView Event info********************/
    public void ToLivingRoom()
    {
        // Room navigation events follow the same pattern; each call sends one event, so moving to
        // the same room again tracks it again.
        AdjustEvent adjustEvent = new AdjustEvent("1d9p8z");
        Adjust.trackEvent(adjustEvent);
    }

    public void ToLeisureRoom()
    {
        AdjustEvent adjustEvent = new AdjustEvent("xmbme4");
        Adjust.trackEvent(adjustEvent);
    }

    public void ToBathroom()
    {
        AdjustEvent adjustEvent = new AdjustEvent("ju79v6");
        Adjust.trackEvent(adjustEvent);
    }

    public void ToBedroom()
    {
        AdjustEvent adjustEvent = new AdjustEvent("b767jm");
        Adjust.trackEvent(adjustEvent);
    }

    public void ToGarden()
    {
        AdjustEvent adjustEvent = new AdjustEvent("dbso1s");
        Adjust.trackEvent(adjustEvent);
    }

    /**********************Purchase Item Event********************/

    public void MaxPotion()
    {
        // Purchase item events record only that the call happened; no price or currency is
        // attached here, unlike RevenueTracker.
        AdjustEvent adjustEvent = new AdjustEvent("7ilgok");
        Adjust.trackEvent(adjustEvent);
    }

    public void FoodPotion()
    {
        AdjustEvent adjustEvent = new AdjustEvent("6drg9p");
        Adjust.trackEvent(adjustEvent);
    }

    public void EnergyPotion()
    {
        AdjustEvent adjustEvent = new AdjustEvent("2asy2p");
        Adjust.trackEvent(adjustEvent);
    }

    /*************************Reward Event************************/
    public void GiftBox()
    {
        // Reward events do nothing but track their token; no check is made here on whether the
        // reward itself was granted.
        AdjustEvent adjustEvent = new AdjustEvent("ylph4v");
        Adjust.trackEvent(adjustEvent);
    }

    public void WatchAd()
    {
        AdjustEvent adjustEvent = new AdjustEvent("m1pwkf");
        Adjust.trackEvent(adjustEvent);
    }

    public void Watch2xReward()
    {
        AdjustEvent adjustEvent = new AdjustEvent("fy9wbs");
        Adjust.trackEvent(adjustEvent);
    }

    public void FBSHare()
    {
        AdjustEvent adjustEvent = new AdjustEvent("d0gq69");
        Adjust.trackEvent(adjustEvent);
    }
    public void FacebookLogin()
    {
        AdjustEvent adjustEvent = new AdjustEvent("1cw8l9");
        Adjust.trackEvent(adjustEvent);
    }

    /// <summary>
    /// The amount is a double, so fractional prices such as 0.99 reach Adjust as they are.
    /// priceCurrency goes to Adjust as given.
    /// </summary>
    public void RevenueTracker(double priceAmount , string priceCurrency)
    {
        AdjustEvent adjustEvent = new AdjustEvent("43mu02");
        // The revenue is set on the event before trackEvent, so the amount and currency travel
        // with this one event; a call with 0.99 and a currency code sends a single event carrying
        // both.
        adjustEvent.setRevenue(priceAmount, priceCurrency);
        Adjust.trackEvent(adjustEvent);
    }
        /*************************Tutorial Event************************/
    public void TutorialStarted()
    {
        // Tutorial start and completion use separate tokens, so both calls are needed to record a
        // tutorial from beginning to end.
        AdjustEvent adjustEvent = new AdjustEvent("e4m34c");
        Adjust.trackEvent(adjustEvent);
    }

    public void TutorialCompleted()
    {
        AdjustEvent adjustEvent = new AdjustEvent("7p4p9l");
        Adjust.trackEvent(adjustEvent);
    }

    /*************Game Play Event Event************/
    // Bubble Blast
    public void BubbleBlast()
    {
        // Tracks one gameplay event per call with no parameters, the same as the click events
        // above.
        AdjustEvent adjustEvent = new AdjustEvent("fko0pl");
        Adjust.trackEvent(adjustEvent);
    }
}
