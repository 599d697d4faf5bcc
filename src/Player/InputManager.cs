namespace Player
{
	using UnityEngine;
	using UnityEngine.EventSystems;

		/// <summary>
		/// Input manager.
		/// </summary>
		public class InputManager
		{
			//We need these references for a double tap detection
			float clickStartTime;
			float clickWaitTime;
			//Our swipe threshold
			float swipeMagnitude;
			//PointerData is used as a "container" for mouse position tracking
			//Temporary saves of tapStart / wait
			float tapStart;
			float tapWait;
			//Used to check if a touch is an initial touch or the first of two taps
			bool oneClick;
			public bool swipeRight;
			public bool swipeLeft;
			public PointerData pointerData;
			//For shake detection
			private float accelerometerUpdateInterval = 1.0f / 60.0f;
			private float lowPassKernelWidthInSeconds = 1.0f;
			private float shakeDetectionThreshold = 1.0f;
			private float lowPassFilterFactor;
			private Vector3 lowPassValue = Vector3.zero;
			private Vector3 acceleration;
			private Vector3 deltaAcceleration;

			public InputManager (float waitTime, float wait, float shake) 
			{
				pointerData = new PointerData();
				tapStart = 0.0f;
				tapWait = wait;
				oneClick = false;
				clickStartTime = 0.0f;
				clickWaitTime = waitTime;
				// Integer division: on a 1080 pixel wide screen this is 16 pixels per frame; below
				// 64 pixels wide it is 0.
				swipeMagnitude = Screen.width / 64;
				oneClick = false;
				// Stored squared so it can be compared against sqrMagnitude without a square root;
				// a shake of 2 gives 4.
				shakeDetectionThreshold = shake * shake;
				// With the defaults this is (1/60)/1 = 0.0167, so the filtered value moves about
				// 1.7% towards each new sample.
				lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
				// Seeding with the current reading stops the first frames from counting the whole
				// resting acceleration as a shake.
				lowPassValue = Input.acceleration;
			}

			public float AccelerometerUpdateInterval
			{
				get {return accelerometerUpdateInterval;}
				set {accelerometerUpdateInterval = value;}
			}
			public float LowPassKernelWidthInSeconds
			{
				get {return lowPassKernelWidthInSeconds;}
				set {lowPassKernelWidthInSeconds = value;}
			}
			/// <summary>
			/// The setter takes the value as given, not squared like the constructor argument.
			/// </summary>
			public float ShakeDetectionThreshold
			{
				get {return shakeDetectionThreshold;}
				set {shakeDetectionThreshold = value;}
			}

			/// <summary>
			/// Updates the input but NEEDS TO BE RESET by the game (swipeLeft/swipeRight) so reads at one moment only
			/// </summary>
			/// <param name="input">Input.</param>
			public void UpdateInputMain(ref TouchInput input)
			{
				// One-frame states are cleared here; NOTOUCH and STATIONARY are kept until
				// something replaces them.
				if (input != TouchInput.NOTOUCH && input != TouchInput.STATIONARY)
				{
					input = TouchInput.NOTOUCH;
				}
				//Low pass filter for shake detection
				acceleration = Input.acceleration;
				lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
				// Acceleration minus its slow average is the sudden part of the movement, which is
				// what a shake shows.
				deltaAcceleration = acceleration - lowPassValue;
				if(deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
				{
					input = TouchInput.SHAKE;
				}

				//If the mousebutton is pressed we do our checks..
				if (Input.GetMouseButtonDown (0)) 
				{
					// Returning here skips the double tap, release and movement checks for this
					// frame.
					if (EventSystem.current.IsPointerOverGameObject() || IsOverUIObject.IsPointerOverUIObject())
					{
						input = TouchInput.NOTOUCH;
						return;
					}
					input = TouchInput.DOWN;
					// Swipe flags from the previous gesture are cleared so only movement in this
					// press decides the release result.
					swipeLeft = false;
					swipeRight = false;
					if(!oneClick)
					{
						oneClick = true;
						clickStartTime = Time.time;
						// clickStartTime times the double tap window and tapStart the tap length;
						// both are set only on a first press.
						tapStart = Time.time;
					}
					else
					{
						oneClick = false;
						input = TouchInput.DOUBLETAP;
					}
					pointerData.UpdateLastPosition();
				}

				//If the wait time for a second click has passed, the first click is reset..
				if (oneClick && Time.time - clickStartTime > clickWaitTime) 
				{
					oneClick = false;
				}

				//If the mousebutton is up..
				if (Input.GetMouseButtonUp (0)) 
				{
					if (EventSystem.current.IsPointerOverGameObject() || IsOverUIObject.IsPointerOverUIObject())
					{
						input = TouchInput.NOTOUCH;
						return;
					}
					//If we previously did a swipe the status changes
					if(swipeRight || swipeLeft) 
					{
						if(swipeLeft)
						{
							input = TouchInput.SWIPELEFT;
						}
						else
						{
							input = TouchInput.SWIPERIGHT;
						}
					}
					//Check if we did a single tap
					else if(Time.time - tapStart > tapWait)
					{
						input = TouchInput.TOUCHENDED;
					}
					else
					{
						input = TouchInput.TAP;
					}
					// The branches above always assign input, so this condition does not hold at
					// this point.
					if(input == TouchInput.STATIONARY)
					{
						input = TouchInput.TOUCHENDED;
					}
				}

				//If the mousebutton is down..
				if (Input.GetMouseButton (0))
				{
					//Update the position and the deltaposition from the lastposition
					pointerData.UpdatePositions();
					// Delta is taken against the point from the last frame, so a swipe needs that
					// much movement within a single frame.
					if(pointerData.Delta.magnitude > swipeMagnitude) //If the detla position is larger than our threshold, we can start calculating our direction based on the greatest difference..
					{
						if(Mathf.Abs(pointerData.Delta.x)> Mathf.Abs(pointerData.Delta.y))
						{
							// Swipes count only when the previous point lies in the middle half of
							// the width and between 40% and 75% of the height from the bottom.
							if(pointerData.LastPosition.x < Screen.width - Screen.width / 4)
							{
								if(pointerData.LastPosition.x > Screen.width / 4)
								{
									if(pointerData.LastPosition.y < Screen.height - Screen.height / 4)
									{
										if(pointerData.LastPosition.y > Screen.height * 2 / 5)
										{
											// A later fast movement in the other direction flips
											// the direction, so the last qualifying frame decides.
											if(pointerData.Delta.x >= 0.0f)
											{
												swipeRight = true;
												swipeLeft = false;
											}
											else
											{
												swipeLeft = true;
												swipeRight = false;
											}
										}
									}
								}
							}
						}
					}
					//..or a small movement counts as stationary
					else if(pointerData.Delta.magnitude < Screen.width / 64)
					{
						if(pointerData.Delta.magnitude > Screen.width / 512)
						{
							if(input == TouchInput.NOTOUCH)
							{
								input = TouchInput.STATIONARY;
							}
						}
					}
					pointerData.SetLastToCurrentPosition();
				}
			}

		///////////////////////////////////////////////////
		// Input Manager for Mini games
		///////////////////////////////////////////////////
		/// <summary>
		/// Updates the input for the mini game scene..
		/// </summary>
		/// <param name="input">Input.</param>
		public void UpdateInputMini(ref TouchInput input)
		{
			//If the mousebutton is pressed we do our checks..
			if (Input.GetMouseButtonDown (0)) 
			{
				if (EventSystem.current.IsPointerOverGameObject() || IsOverUIObject.IsPointerOverUIObject())
				{
					input = TouchInput.NOTOUCH;
					return;
				}
				input = TouchInput.DOWN;
				pointerData.UpdateLastPosition();
			}
			
			//If the mousebutton is down..
			if (Input.GetMouseButton (0))
			{
				// If the pointer moves onto UI while held, the method returns before UP can be
				// reported on release.
				if (EventSystem.current.IsPointerOverGameObject() || IsOverUIObject.IsPointerOverUIObject())
				{
					input = TouchInput.NOTOUCH;
					return;
				}
				// Any held frame counts as DRAG, even with no movement.
				input = TouchInput.DRAG;
				pointerData.UpdatePositions();
				pointerData.SetLastToCurrentPosition();
			}
			//We can now reset our state to up
			if (Input.GetMouseButtonUp (0)) 
			{
				input = TouchInput.UP;
			}
		}
	}

		/// <summary>
		/// Pointer data.
		/// </summary>
		public class PointerData
		{
			//The current position
			Vector2 currPosition;
			//The deltaposition between currposition and the last position set (not necessarily last position)
			Vector2 deltaPosition;
			//Contains the last location of the pointer
			Vector2 lastPosition;
			
			/// <summary>
			/// Positions are in screen pixels taken from Input.mousePosition, with z dropped.
			/// </summary>
			public PointerData () 
			{
				currPosition = new Vector2();
				deltaPosition = new Vector2();
				lastPosition = new Vector2();
			}

			public Vector2 LastPosition{
				get{return lastPosition;}
			}
			
			/// <summary>
			/// Updates the currentposition and the deltaposition (from the current to the last position)
			/// </summary>
			public void UpdatePositions()
			{
				currPosition = Input.mousePosition;
				// Delta is measured from wherever lastPosition was last set, which may be several
				// frames back.
				deltaPosition = currPosition - lastPosition;
			}
			
			/// <summary>
			/// Updates the last position (old current position) so we can calculate the deltapos
			/// </summary>
			public void UpdateLastPosition()
			{
				lastPosition = Input.mousePosition;
			}
			
			/// <summary>
			/// Sets the last position to current position so we have updated the reference point for deltaposition
			/// </summary>
			public void SetLastToCurrentPosition()
			{
				lastPosition = currPosition;
			}
			

		/// <summary>
		/// Gets the Current Position
		/// </summary>
		/// <value>The position.</value>
		public Vector2 Position
		{
			get {return currPosition;}
		}

		/// <summary>
		/// Gets the Delta Position
		/// </summary>
		/// <value>The delta.</value>
		public Vector2 Delta
		{
			get {return deltaPosition;}
		}

		/// <summary>
		/// Gets the Normalized Delta Position
		/// </summary>
		/// <value>The delta normalized.</value>
		public Vector2 DeltaNormalized
		{
			get {return deltaPosition.normalized;}
		}

		public void ResetDelta()
		{
			deltaPosition = Vector2.zero;
		}
	}
}
