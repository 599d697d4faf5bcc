// Stand-in for the Kidoz ads SDK (namespace KidozSDK): no ad is fetched; it keeps whether the
// bottom panel is added and shown, and reports it ready as soon as it is added.
using System;
using UnityEngine;

namespace KidozSDK
{
    public static class Kidoz
    {
        public enum PANEL_TYPE { BOTTOM }
        public enum HANDLE_POSITION { START }

        public static bool panelAdded;
        public static bool panelVisible;

        public static event Action<string> panelReady;

        public static void addPanelToView(PANEL_TYPE panelType, HANDLE_POSITION handlePosition)
        {
            panelAdded = true;
            changePanelVisibility(true);
            if (panelReady != null)
                panelReady(panelType.ToString());
        }

        public static void changePanelVisibility(bool visible)
        {
            panelVisible = visible;
            Debug.Log("Kidoz panel " + (visible ? "shown" : "hidden"));
        }
    }
}
