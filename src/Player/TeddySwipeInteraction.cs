/*
 * Plays a left or right cheek-hit animation on the teddy, picking the tired variant whenever its
 * energy state is not ENERGY, then plays a punch sound and records one hit. A swipe counter owned
 * by the caller, passed by reference, rises to a maximum; past that the teddy falls and the
 * counter resets, or the hit simply repeats when fall is false.
 */
using UnityEngine;

namespace Player
{
	public class TeddySwipeInteraction  
	{
		TeddyAnimator anim;

		public TeddySwipeInteraction(TeddyAnimator animator)
		{
			anim = animator;
		}

		public  void SwipeLeft(int maxSwipe, ref int swipe, bool fall)
		{
			if(anim.TeddyEnergy == TeddyStates.ENERGY)
			{
				CheckSwipe ("HitCheekLeft", maxSwipe, ref swipe, fall);
			}
			else
			{
				CheckSwipe ("Tired_HitLeftCheek", maxSwipe, ref swipe, fall);
			}
			// Each swipe, left or right, adds to the hit counter.
			TeddyAudio.self.PlayRandom(TeddyAudio.self.Punch);
			AchievementsLeaderBoards.Instance.TeddyHit (1);
		}
		public  void SwipeRight(int maxSwipe, ref int swipe, bool fall)
		{
			if(anim.TeddyEnergy == TeddyStates.ENERGY)
			{
				CheckSwipe ("HitCheekRight", maxSwipe, ref swipe, fall);
			}
			else
			{
				CheckSwipe ("Tired_HitRightCheek", maxSwipe, ref swipe, fall);
			}
			TeddyAudio.self.PlayRandom(TeddyAudio.self.Punch);
			AchievementsLeaderBoards.Instance.TeddyHit (1);
		}

		private void CheckSwipe(string hit, int maxSwipeCount, ref int swipeCount, bool fall)
		{
			// With maxSwipeCount 3, the calls at counts 0, 1 and 2 play the hit, and the call at
			// count 3 takes the else branch.
			if (swipeCount < maxSwipeCount)
			{
				anim.PlayAction (hit, 0.0f);
				swipeCount++;
			} 
			else
			{
				if(fall)
				{
					anim.TeddyFallDown ();
					swipeCount=0;
				}
				else
				{
					anim.PlayAction (hit, 0.0f);
				}
			}
		}
	}
}
