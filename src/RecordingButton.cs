/*
 * Drives a UI button for Everyplay recording: Init enables it only where recording is supported
 * and routes clicks to EveryPlayHandler. Enabling subscribes to Everyplay start/stop events that
 * set the Animator's Recording flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RecordingButton : MonoBehaviour {

	private Animator anim;
	private bool isInit = false;
	private Button button;
	bool isEnabled = false;

	void Start() {
		Invoke( "Init", 1f );
	}

	void Init() {

		anim = GetComponent<Animator>();
		button = GetComponent<Button>();

		if(Everyplay.IsRecordingSupported()) {
			button.interactable = true;
            // Init can run more than once (OnEnable and the delayed Start call), so old listeners
            // are cleared to keep a single click handler.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => {
                OnClick();
            });
        } else {
			button.interactable = false;
		}
	}

	void OnEnable() {
		isEnabled = true;

		if(!isInit)
			Init();

		Everyplay.RecordingStarted += RecordingStarted;
		Everyplay.RecordingStopped += RecordingStopped;
		
		StartCoroutine(SetAnimator());
	}

	IEnumerator SetAnimator() {
		// Waits until the frame ends, then copies the current recording state into the Animator.
		yield return new WaitForEndOfFrame();
		anim.SetBool("Recording", Everyplay.IsRecording());
	}

	void OnDisable() {
		isEnabled = false;

		if(!isInit)
			Init();

		// Mirrors the subscriptions made in OnEnable.
		Everyplay.RecordingStarted -= RecordingStarted;
		Everyplay.RecordingStopped -= RecordingStopped;
	}
	
	void OnClick() {
		EveryPlayHandler.Instance.OnPressRecording();
	}

	void RecordingStarted() {
		if(!isInit)
			Init();

		anim.SetBool("Recording", true);
	}
	
	void RecordingStopped() {
		if(!isInit)
			Init();

		anim.SetBool("Recording", false);
	}
}
