using UnityEngine;

/// <summary>
/// No behaviour yet: both Unity callbacks are empty.
/// </summary>
public class PlayerPlacement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
