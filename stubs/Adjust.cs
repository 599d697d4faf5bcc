// Stand-in for the Adjust SDK (namespace com.adjust.sdk): keeps and logs each event the game
// tracks, in the place of sending it to Adjust's servers.
using System.Collections.Generic;
using UnityEngine;

namespace com.adjust.sdk
{
    public class AdjustConfig
    {
    }

    public class AdjustEvent
    {
        public string eventToken;
        public double? revenue;
        public string currency;

        public AdjustEvent(string eventToken)
        {
            this.eventToken = eventToken;
        }

        public void setRevenue(double amount, string currency)
        {
            revenue = amount;
            this.currency = currency;
        }
    }

    public static class Adjust
    {
        public static List<AdjustEvent> tracked = new List<AdjustEvent>();

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            tracked.Add(adjustEvent);
            Debug.Log("Adjust event " + adjustEvent.eventToken + (adjustEvent.revenue.HasValue ? " revenue " + adjustEvent.revenue + " " + adjustEvent.currency : ""));
        }
    }
}
