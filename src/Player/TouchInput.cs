namespace Player
{
	/// <summary>
	/// What the input managers read from the pointer in one frame.
	/// </summary>
	public enum TouchInput
	{
		NOTOUCH,
		DOWN,
		UP,
		TAP,
		DOUBLETAP,
		DRAG,
		STATIONARY,
		SHAKE,
		SWIPELEFT,
		SWIPERIGHT,
		TOUCHENDED
	}

	/// <summary>
	/// The stage of a mini-game; a double tap counts only in SEQUENCE.
	/// </summary>
	public enum GameSubState
	{
		SEQUENCE,
		PLAY
	}
}
