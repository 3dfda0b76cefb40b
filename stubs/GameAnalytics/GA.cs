// Stand-in for the GameAnalytics SDK for Unity: design events are printed, not sent.
using System.Globalization;
using UnityEngine;

public static class GA
{
    public static class API
    {
        public static class Design
        {
            public static void NewEvent(string eventName, float eventValue)
            {
                Debug.Log("GA design event: " + eventName + " = " + eventValue.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
