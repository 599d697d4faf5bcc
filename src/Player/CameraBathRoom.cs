/*
 * Bathroom camera that runs the base camera logic each frame until brushing starts; brushing halts
 * that logic and moves the camera to a set spot, and ResetTransform restores the saved pose and
 * resumes.
 */
using UnityEngine;

namespace Player
{
    public class CameraBathRoom : CameraController
    {
        public Transform brushingTransform;

        bool active;
        float initCamHeight;
        float initCamDist;
        Quaternion rot;
        Vector3 pos;

        /// <summary>
        /// Start is called on literally  the first frame of the script's life
        /// </summary>
        protected override void Start()
        {
            base.Start();
            active = true;
            initCamHeight = camHeight;
            initCamDist = camDist;

            // Captured once here, so ResetTransform always returns to the starting pose rather
            // than the pose held just before brushing.
            rot = transform.rotation;
            pos = transform.position;
        }

        /// <summary>
        /// Update is called once per frame
        /// </summary>
        protected override void Update()
        {
            if (active)
            {
                base.Update();
            }
        }

        public void SetTransformforBrushing()
        {
            active = false;
            // Rotate turns relative to the current rotation, so each call adds another 90 degrees
            // about the camera's own up axis.
            transform.Rotate(Vector3.up, 90f);
            transform.position = brushingTransform.position;
        }

        public void ResetTransform()
        {
            active = true;
            transform.rotation = rot;
            transform.position = pos;
        }
    }
}
