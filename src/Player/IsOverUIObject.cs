namespace Player
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;

	public static class IsOverUIObject
	{
		/// <summary>
		/// True when a UI raycast at the pointer's position hits anything.
		/// </summary>
		public static bool IsPointerOverUIObject()
		{
			PointerEventData eventData = new PointerEventData(EventSystem.current);
			eventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			List<RaycastResult> results = new List<RaycastResult>();
			EventSystem.current.RaycastAll(eventData, results);
			return results.Count > 0;
		}
	}
}
