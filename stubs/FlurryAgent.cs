// Stand-in for the Flurry analytics plug-in: logs the call.
using UnityEngine;

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void logEvent(string eventName) { Debug.Log("Flurry: logEvent " + eventName); }
}
