// STAND-IN OF THE FLURRY ANALYTICS PLUG-IN (FlurryAndroid): nothing is sent, each event is printed.
using UnityEngine;

public static class FlurryAndroid
{
	public static void logEvent(string eventName)
	{
		Debug.Log("Flurry: event " + eventName);
	}
}
