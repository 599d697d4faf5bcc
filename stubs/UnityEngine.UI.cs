// Stand-in for Unity's UI, event system and scene management (namespaces UnityEngine.UI,
// UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.SceneManagement): only the members that
// the game's scripts call. Which screen areas are UI is marked by the host in EventSystem.uiAreas.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // A tap on the button: only an active, interactable button answers.
        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && gameObject.activeSelf)
                onClick.Invoke();
        }
    }

    public class Image : MonoBehaviour
    {
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        // Screen rectangles that UI covers, marked by the host.
        public List<Rect> uiAreas = new List<Rect>();

        public bool IsPointerOverGameObject()
        {
            return uiAreas.Exists(area => area.Contains(Input.mousePosition));
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (Rect area in uiAreas)
            {
                if (area.Contains(eventData.position))
                    raycastResults.Add(new RaycastResult());
            }
        }
    }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
    }
}

namespace UnityEngine.SceneManagement
{
    // There is one scene, built by the host; the game only names this namespace.
    public static class SceneManager
    {
    }
}
