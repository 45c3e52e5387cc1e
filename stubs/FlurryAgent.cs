// Stand-in for Flurry's analytics SDK (the service can't be had here): keeps each event it is sent, in order, and prints it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlurryAgent
{
    public static readonly FlurryAgent Instance = new FlurryAgent();

    /// <summary>
    /// Each event: its key and its parameters (null for none).
    /// </summary>
    public readonly List<KeyValuePair<string, Dictionary<string, string>>> Events = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public void logEvent(string eventName)
    {
        logEvent(eventName, null);
    }

    public void logEvent(string eventName, Dictionary<string, string> parameters)
    {
        Events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, parameters));
        Debug.Log("Flurry " + eventName + (parameters == null ? "" : " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value))));
    }
}
