using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Base of the room cameras: follows the target from camDist behind and camHeight above it.
    /// </summary>
    public class CameraController : MonoBehaviour
    {
        public Transform player;
        public Transform target;
        public float camDist;
        public float camHeight;
        public Dictionary<string, Transform> roomTargets;

        protected virtual void Start()
        {
            if (target == null)
            {
                target = player;
            }
            roomTargets = new Dictionary<string, Transform>();
        }

        protected virtual void Update()
        {
            transform.position = target.position + new Vector3(0f, camHeight, -camDist);
        }
    }
}
