using UnityEngine;
using GameManage;

namespace Player
{
    public enum TeddyStates
    {
        ENERGY,
        TIRED
    }

    /// <summary>
    /// Plays the teddy's animations on its Animator; the teddy is tired once its energy is low.
    /// </summary>
    public class TeddyAnimator : MonoBehaviour
    {
        public const float TiredEnergy = 20f;

        Animator animator;

        void Awake()
        {
            animator = GetComponent<Animator>();
        }

        public TeddyStates TeddyEnergy
        {
            get { return LevelDataManager.playerState.energy > TiredEnergy ? TeddyStates.ENERGY : TeddyStates.TIRED; }
        }

        public void PlayAction(string action, float fade)
        {
            animator.CrossFade(action, fade);
        }

        public void TeddyFallDown()
        {
            PlayAction("FallDown", 0.0f);
        }
    }
}
