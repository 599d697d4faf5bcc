namespace Player.Garden
{
	using UnityEngine;
	using UnityEngine.EventSystems;

	/// <summary>
	/// Input garden.
	/// </summary>
	public class InputGarden
	{
		//Contains the current position and last position of a pointer
		PointerData data;
		//Contains how long to wait before coming to a stationary rest to determine the swipe direction
		float tapWaitTime;
		//Used to check if a touch is an initial touch or the first of two taps
		bool singleTap;
		//Contains the initial start time of a touch
		float tapStartTime;
		//The threshold that is required for pointerdata to be considered a "drag" rather than a touch
		float dragThreshold;

		public InputGarden (float tapWaitTime, float dragThreshold) 
		{
			//Create a pointerdata for each touch input
			data = new PointerData();
			this.tapWaitTime = tapWaitTime;
			this.dragThreshold = dragThreshold;
		}
		/// <summary>
		/// Gets the pointerdata.
		/// </summary>
		/// <value>The pointerdata.</value>
		public PointerData Pointerdata
		{
			get {return data;}
		}

		/// <summary>
		/// Updates the input and provides the current status in the touchinput parameter.
		/// </summary>
		/// <param name="input">Input.</param>
		public void UpdateInput(ref TouchInput input, GameSubState gamestate = GameSubState.SEQUENCE)
		{
			//If the pointerdata returns a GameObject, we set our touch as NO Touch
			if (EventSystem.current.IsPointerOverGameObject() || IsOverUIObject.IsPointerOverUIObject())
			{
				// Presses that land on UI are reported as no touch, so the garden never reacts to
				// a button tap.
				input = TouchInput.NOTOUCH;
				return;
			}

			// UP lasts only one call; the next call clears it to NOTOUCH unless a new press sets
			// another state.
			if (input == TouchInput.UP)
			{
				input = TouchInput.NOTOUCH;
			}

			//If the mousebutton is pressed we do our checks..
			if (Input.GetMouseButtonDown (0)) 
			{
				if(!singleTap)
				{
					singleTap = true;
					input = TouchInput.TAP;
					tapStartTime = Time.time;
				}
				else
				{
					// A second press within tapWaitTime clears singleTap, so a third press starts
					// a new tap rather than another double tap.
					singleTap = false;
					// Outside SEQUENCE the second press leaves the input as it was, so no
					// DOUBLETAP is reported.
					if(gamestate == GameSubState.SEQUENCE)
					{
						input = TouchInput.DOUBLETAP;
					}
				}
				//Update the lastposition so we have a reference for deltaposition
				data.UpdateLastPosition();
			}

			//If the wait time for a second tap has passed, the single tap is reset..
			if (singleTap && Time.time - tapStartTime > tapWaitTime) 
			{
				singleTap = false;
			}

			//If the mousebutton is down..
			if (Input.GetMouseButton (0))
			{
				//Update the position and set the lastposition to our current mouse position
				data.UpdatePositions();
				// Moving the reference point every frame makes Delta the movement since the
				// previous frame, so a slow drag below dragThreshold per frame never counts as
				// DRAG.
				data.SetLastToCurrentPosition();

				//If the delta position is larger than our threshold, we are dragging..
				if(data.Delta.magnitude > dragThreshold)
				{
					input = TouchInput.DRAG;
				}
				//..else after the wait time we are stationary
				else if(Time.time - tapStartTime > tapWaitTime)
				{
					input = TouchInput.STATIONARY;
				}
			}
			//We can now reset our state to up
			if (Input.GetMouseButtonUp (0)) 
			{
				// Checked last so a release in the same frame as a drag or stationary state ends
				// as UP.
				input = TouchInput.UP;
			}
		}
	}

}
