/*
 * Leisure-room camera that retunes the inherited target, distance and height for each mini game
 * and restores the values recorded in Start. Boxing and piano keep the current target, while
 * push-up and dancing switch to the target in their CameraMiniGamePosition.
 */
using Player;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public class CameraLeisureRoom : CameraController
    {
        public GameObject boxingbag;

        float initDistance;
        float initHeight;
        public CameraMiniGamePosition boxingPos;
        public CameraMiniGamePosition pushUpPos;
        public CameraMiniGamePosition dancingPos;
        public CameraMiniGamePosition pianoPos;

        protected override void Start()
        {
            base.Start();

                // Registers the bag under its object name only once, so a name already present
                // keeps its existing transform.
                if (!roomTargets.ContainsKey(boxingbag.name))
            {
                roomTargets.Add(boxingbag.name, boxingbag.transform);
            }

            initDistance = camDist;
            initHeight = camHeight;
        }

        public void SetCameraForPushUp()
        {
            target = pushUpPos.target;
            camDist = pushUpPos.Distance;
            camHeight = pushUpPos.height;
        }

        public void SetCameraForBoxing()
        {
            camDist = boxingPos.Distance;
            camHeight = boxingPos.height;
        }

        public void ResetCamera()
        {
            target = player;
            camDist = initDistance;
            camHeight = initHeight;
        }

        public void SetCameraFor()
        {

        }

        public void SetCameraForDancing()
        {
            target = dancingPos.target;
            camDist = dancingPos.Distance;
            camHeight = dancingPos.height;
        }

        public void SetCameraForPiano()
        {
            camDist = pianoPos.Distance;
            // Height steps up as the screen gets narrower: 16:9 (about 1.78) gives 1.2, 16:10
            // (1.6) gives 1.5, 4:3 (about 1.33) gives 1.75, and anything under 1.3 gives 2.
            if (Camera.main.aspect >= 1.7f)
            {
                camHeight = 1.2f;
            }
            else if(Camera.main.aspect >= 1.5f)
            {
                camHeight = 1.5f;
            }
            else if(Camera.main.aspect >= 1.3f)
            {
                camHeight = 1.75f;
            }
            else
            {
                camHeight = 2f; 
            }
        
        }

        /// <summary>
        /// Serializable so Unity shows and saves these fields in the Inspector for each mini game
        /// slot.
        /// </summary>
        [System.Serializable]
        public struct CameraMiniGamePosition
        {
            public Transform target;
            public float Distance;
            public float height;
        }
    }
}
