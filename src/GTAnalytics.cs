using System.Collections.Generic;

using UnityEngine.Analytics;

/// <summary>
/// Sends the game's analytics events.
/// </summary>
public static class GTAnalytics {

    public static void Log(string eventName, params KeyValuePair<string, object>[] parameters) {
        Analytics.CustomEvent(eventName, new Dictionary<string, object>(parameters));
    }
}
