using UnityEngine;

namespace Player
{
    /// <summary>
    /// Camera for sleeping; only the distance changes, height and target stay as the base class
    /// left them.
    /// </summary>
    public class CameraSleeping : CameraController
    {
        public float gameDist;
        float initDist;

        /// <summary>
        /// Start is called on the frame when a script is enabled just before
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // Read after base.Start so ResetCamera returns to the base class's distance.
            initDist = camDist;
        }

        /// <summary>
        /// Update is called every frame, if the MonoBehaviour is enabled.
        /// </summary>
        protected override void Update()
        {
            base.Update();
        }

        public void SetCamera()
        {
            camDist = gameDist;
        }

        public void ResetCamera()
        {
            camDist = initDist;
        }
    }
}
