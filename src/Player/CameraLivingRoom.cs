/*
 * Living-room camera whose methods swap the inherited distance, height and target for the mini
 * game, fireplace and chair views; Start records the starting height and distance that the reset
 * methods restore.
 */
using UnityEngine;

namespace Player
{
    public class CameraLivingRoom : CameraController
    {
        public Transform focus;
        public float miniGameHeight;
        public float miniGameDistance;
        public float firePlaceDistance;
        public float chairDistance;
        float initCamHeight;
        float initCamDist;
        public Transform chairTarget;

        /// <summary>
        /// Start is called on the frame when a script is enabled just before
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            initCamHeight = camHeight;
            initCamDist = camDist;
        }

        protected override void Update()
        {
            base.Update();
        }

        public void SetCameraForMiniGame()
        {
            camHeight = miniGameHeight;
            camDist = miniGameDistance;
        }

        /// <summary>
        /// Restores distance and height but leaves the target, which matches SetCameraForMiniGame,
        /// since that method never changes the target.
        /// </summary>
        public void ResetCamera()
        {
            camDist = initCamDist;
            camHeight = initCamHeight;
        }

        public void SetCameraForFirePlace()
        {
            camDist = firePlaceDistance;
            target = focus;
        }
        public void SetCameraForChair()
        {
            camDist = chairDistance;
            target = chairTarget;
        }

        /// <summary>
        /// Restores distance and the player target but not height; neither the fireplace nor the
        /// chair view changes height, so this undoes either one.
        /// </summary>
        public void ResetCameraForFirePlace()
        {
            camDist = initCamDist;
            target = player;
        }
    }
}
