/*
 * Keeps one persistent handler that wraps the Facebook SDK. It initialises the SDK in Awake, signs
 * the player in or out, sends app invites and feed shares, and turns their callbacks into candy
 * rewards, reward popups, analytics events and achievement progress. Invite and share calls need a
 * session; without one they only start FBSignin, so the player must repeat the action after
 * logging in. Rewards go into the shared GameManage.LevelDataManager state and InstantRewardUI,
 * which this class only calls into.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using Facebook.MiniJSON;
using System.Linq;
using System;
using UnityEngine.SceneManagement;
using Facebook.Unity.Editor;

public class FaceBook_Handler : MonoBehaviour
{

	/// <summary>
	/// Set only by the first instance to run Awake; later copies destroy themselves and leave it
	/// unchanged.
	/// </summary>
	private static FaceBook_Handler _instance;

	public static FaceBook_Handler Instance
	{

		get
		{
			if (_instance == null)
			{

				// Adding the component runs Awake straight away, and Awake assigns _instance, so
				// the first access returns this new component.
				GameObject _FacebookHandler = new GameObject("Facebook_handler");
				_FacebookHandler.AddComponent<FaceBook_Handler>();

			}
			return _instance;
		}
	}

	private void Awake()
	{

		// A second copy, such as one placed in a scene that loads again, removes its own
		// GameObject so that only one handler survives scene loads; the rest of Awake still runs
		// for that copy.
		if (_instance != null)
		{

			Destroy(this.gameObject);

		}
		else
		{

			_instance = this;
			DontDestroyOnLoad(this);

		}

		// Init is skipped once the SDK reports it is initialised, so another handler copy does not
		// start it again.
		if (!FB.IsInitialized)
		{

			FB.Init(SetInit, onHideUnity);

		}

		JsonDecode();

	}

	void onHideUnity(bool isGameShown)
	{

		// While SDK screens hide the game, a timeScale of 0 freezes time-based updates; 1 restores
		// normal speed.
		if (!isGameShown)
		{

			Time.timeScale = 0;

		}
		else
		{

			Time.timeScale = 1;

		}

	}

	void SetInit()
	{

		Debug.Log("FB Init Done.");

	}

	// Use this for initialization
	void Start()
	{
	}
	#region Sign_FB


	public void FBSignin()
	{
		Debug.Log("fb sign in");
		List<string> perms = new List<string>() { "public_profile", "email", "user_friends" };

		// When the player is already logged in, nothing happens: no callback runs and no reward is
		// paid.
		if (!FB.IsLoggedIn)
		{

			FB.LogInWithReadPermissions(perms, AuthCallback);

		}

	}

	public void FBSignout()
	{
		Debug.Log("fb FBSignout");
		FB.LogOut();
	}

	void AuthCallback(ILoginResult result)
	{
		Debug.Log("PlayerSignedInSuccess");
		// The 150 candy, the hidden button and the login events happen only on the first login
		// that succeeds; a cancelled or failed one leaves the player logged out and changes nothing.
		if (FB.IsLoggedIn && GameManage.LevelDataManager.isFacebookFirstLogin == false)
		{
			// The flag is set before paying, so this block cannot run again while the flag stays
			// true.
			GameManage.LevelDataManager.isFacebookFirstLogin = true;
			GameManage.LevelDataManager.AddLollipop(150);

			InstantRewardUI.self.RewardLollipop(150);

			UI.HUDManager.self.fbconnectOnce.gameObject.SetActive(false);

			Facebook_Events.Instance.FacebookLogin();
			Adjust_Handler.Instance.FacebookLogin();
		}
	}

	/// <summary>
	/// Deserializes a fixed sample invite payload and logs how many entries its "to" list holds; it
	/// runs on every Awake and changes no game state.
	/// </summary>
	public void JsonDecode()
	{

		string jsonString = "{\"callback_id\":\"3\",\"to[1]\":\"1000000000000002\",\"to\":[\"1000000000000001\",\"1000000000000002\"],\"to[0]\":\"1000000000000001\",\"request\":\"1021156304678947\"}";

		Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;

		IEnumerable<object> list = (IEnumerable<object>)dict["to"];

		Debug.Log("Json decode Count " + list.Count());


	}

	#endregion Sign_FB


	#region UserFriendsList

	public void InviteFriends()
	{
		if (FB.IsLoggedIn)
		{
			FB.AppRequest(
				  Localisation.self.Convert("Play \"My Talking Teddy\" - It´s fun!"),

				  null,
				  null,
				  null,
				  null,
				  null,
				  "My Talking Teddy",

				  result =>
				  {
					  Debug.Log("App request result " + result.RawResult);
					  // A cancelled or failed request has no "to" and pays nothing.
					  if (result != null && !result.Cancelled && string.IsNullOrEmpty(result.Error))
					  {
						  Debug.Log("result >" + result.RawResult + "<");
						  Dictionary<string, object> dict = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
						  // Here "to" arrives as one comma-separated string or, as in the sample
						  // payload, as a list; each recipient gives 50 candy, so 3 friends
						  // give 150.
						  var data = dict["to"];
						  // For example, the string "a,b" splits into 2 ids, and the list [a, b]
						  // is first joined to "a,b", so it also gives 2 ids and 100 candy.
						  var recipients = data as string ?? string.Join(",", (IEnumerable<object>)data);
						  string[] recipientIds = recipients.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
						  Debug.Log("Count ob array " + recipientIds.Length);


						  // Empty entries are dropped, so a request sent to nobody pays nothing.
						  if (recipientIds.Length > 0)
						  {
							  GameManage.LevelDataManager.AddLollipop(50 * recipientIds.Length);
							  InstantRewardUI.self.RewardLollipop(50 * recipientIds.Length);

							  Facebook_Events.Instance.FBInvite(recipientIds.Length);

						  }
					  }

				  }

			  );
		}
		else
		{
			FBSignin();
		}
	}

	private void APICallback(IResult result)
	{
	}


	/// <summary>
	/// Counts the entries in a "to" list and pays 50 candy for each, so 2 entries give 100; a null
	/// result pays nothing.
	/// </summary>
	private void Getinvites(IResult result)
	{
		if (result != null)
		{
			Dictionary<string, object> dict = Json.Deserialize(result.ToString()) as Dictionary<string, object>;

			IEnumerable<object> list = (IEnumerable<object>)dict["to"];

			if (list.Count() > 0)
			{
				GameManage.LevelDataManager.AddLollipop(50 * list.Count());
				InstantRewardUI.self.RewardLollipop(50 * list.Count());

			}
		}


	}


	#endregion UserFriendsList

	#region Share APP

	public void ShareApp()
	{
		if (FB.IsLoggedIn)
		{

			// The callback is OnShareFB, which decides whether this share pays out.
			Uri linkUri = new Uri("https://play.google.com/store/apps/details?id=com.teddystudio.mytalkingteddy");

			Uri picUri = new Uri("http://www.teddystudio.example/uploads/icon-tt-512x512.png");
			FB.FeedShare(string.Empty, linkUri, "My Talking Teddy", "My Talking Teddy", Localisation.self.Convert("Play \"My Talking Teddy\" - It´s fun!"), picUri, string.Empty, OnShareFB);
		}
		else
		{
			FBSignin();
		}

	}


	/// <summary>
	/// Works like ShareApp, but the caller supplies the picture and the text.
	/// </summary>
	public void ShareMiniGame(Uri Pic, string Description)
	{
		if (FB.IsLoggedIn)
		{
			Uri linkUri = new Uri("https://play.google.com/store/apps/details?id=com.teddystudio.mytalkingteddy");

			FB.FeedShare(string.Empty, linkUri, "My Talking Teddy", "My Talking Teddy", Description, Pic, string.Empty, OnShareFB);

		}
		else
		{
			FBSignin();
		}
	}

	void OnShareFB(IShareResult result)
	{
		Debug.Log("On FB Share -" + result.ToString() + "-");
		// A cancelled or failed share pays nothing. Both other branches give the same 30 candy,
		// events and one sharing step toward achievements, and differ only in what they log, so a
		// share with no post id still pays.
		if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
		{
			Debug.Log("ShareLink Error: " + result.Error);
		}
		else if (!string.IsNullOrEmpty(result.PostId))
		{
			// Print post identifier of the shared content
			Debug.Log(result.PostId);
			Debug.LogWarning("Request Send");
			GameManage.LevelDataManager.AddLollipop(30);

			InstantRewardUI.self.RewardLollipop(30);

			Facebook_Events.Instance.FBShare();
			Adjust_Handler.Instance.FBSHare();

			AchievementsLeaderBoards.Instance.Sharing(1);
		}
		else
		{
			Debug.Log("ShareLink success!");
			Debug.LogWarning("Request Send");
			GameManage.LevelDataManager.AddLollipop(30);

			InstantRewardUI.self.RewardLollipop(30);

			Facebook_Events.Instance.FBShare();
			Adjust_Handler.Instance.FBSHare();

			AchievementsLeaderBoards.Instance.Sharing(1);
		}

	}

	#endregion Share APP

	// Update is called once per frame
	void Update()
	{

	}
}
