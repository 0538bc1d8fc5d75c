// STAND-IN OF THE TWITTER PLUG-IN (TwitterAndroidManager, TwitterAndroid): a sign-in and social service.
// Nothing is sent: a login succeeds at once, a tweet is printed. Only a test sets loginError to make a login fail.
using System;
using UnityEngine;

public static class TwitterAndroidManager
{
	public static Action<string> loginDidSucceedEvent, loginDidFailEvent, requestFailedEvent;
	public static Action<object> requestSucceededEvent;
}

public static class TwitterAndroid
{
	public static string loginError = null;
	static bool loggedIn = false;

	public static bool isLoggedIn()
	{
		return loggedIn;
	}

	public static void showLoginDialog()
	{
		Debug.Log("Twitter: login");
		loggedIn = loginError == null;
		if (loggedIn) TwitterAndroidManager.loginDidSucceedEvent?.Invoke("");
		else TwitterAndroidManager.loginDidFailEvent?.Invoke(loginError);
	}

	public static void postUpdate(string status)
	{
		Debug.Log("Twitter: tweet \"" + status + "\"");
		TwitterAndroidManager.requestSucceededEvent?.Invoke(status);
	}
}
