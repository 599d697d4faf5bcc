/*
 * Keeps one persistent Kidoz panel controller that adds, shows or hides the SDK's bottom panel,
 * and keeps it hidden while the FTUE tutorial flag is set.
 */
using UnityEngine;

public class Kidoz_Handler : MonoBehaviour
{
	private static Kidoz_Handler _instance;

	private bool isPanelReady;

	public static Kidoz_Handler Instance
	{
		get
		{
			// AddComponent runs Awake at once, so _instance is already set when the getter
			// returns.
			if (_instance == null)
			{
				GameObject kidozObject = new GameObject("Kidoz_Handler");
				kidozObject.AddComponent<Kidoz_Handler>();
			}
			return _instance;
		}
	}

	private void Awake()
	{
		if (_instance != null)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(this);
	}

	public void Start()
	{
		// The SDK raises panelReady later; until then ShowPanel can only add the panel, not change
		// its visibility.
		KidozSDK.Kidoz.panelReady += panelReady;
	}

	public void ShowPanel()
	{
		try
		{
			if (isPanelReady)
			{
				if (FtueTutorial.instance.isTutorial)
				{
					KidozSDK.Kidoz.changePanelVisibility(false);
				}
				else
				{
					KidozSDK.Kidoz.changePanelVisibility(true);
				}
			}
			else if (!FtueTutorial.instance.isTutorial)
			{
				// Adding the panel is what later raises panelReady, which sets isPanelReady.
				KidozSDK.Kidoz.addPanelToView(KidozSDK.Kidoz.PANEL_TYPE.BOTTOM, KidozSDK.Kidoz.HANDLE_POSITION.START);
			}
		}
		catch (System.Exception ex)
		{
			Debug.Log("Kidoz Exception " + ex.ToString());
		}
	}

	public void HidePanel()
	{
		try
		{
			if (isPanelReady)
			{
				KidozSDK.Kidoz.changePanelVisibility(false);
			}
		}
		catch (System.Exception ex)
		{
			Debug.Log("Kidoz Exception " + ex.ToString());
		}
	}

	private void panelReady(string value)
	{
		Debug.Log("panel ready " + value);
		isPanelReady = true;
		// Handles a panel that becomes ready while the tutorial is active, by hiding it at once.
		if (FtueTutorial.instance.isTutorial)
		{
			HidePanel();
		}
	}
}
