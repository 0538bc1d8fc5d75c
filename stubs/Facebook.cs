// STAND-IN OF THE FACEBOOK PLUG-IN (FacebookManager, FacebookAndroid, Facebook): a sign-in and social service.
// Nothing is sent: a login opens a session at once, a post is printed. Only a test sets loginError to make a login fail.
using System;
using UnityEngine;

public static class FacebookManager
{
	public static Action sessionOpenedEvent, reauthorizationSucceededEvent, dialogCompletedEvent, dialogDidNotCompleteEvent;
	public static Action<string> loginFailedEvent, reauthorizationFailedEvent;
}

public static class FacebookAndroid
{
	public static string loginError = null;
	static bool session = false;

	public static bool isSessionValid()
	{
		return session;
	}

	public static void faceLogin()
	{
		Debug.Log("Facebook: login");
		session = loginError == null;
		if (session) FacebookManager.sessionOpenedEvent?.Invoke();
		else FacebookManager.loginFailedEvent?.Invoke(loginError);
	}

	public static void faceReLogin()
	{
		Debug.Log("Facebook: publish permission");
		FacebookManager.reauthorizationSucceededEvent?.Invoke();
	}
}

public class Facebook
{
	public static readonly Facebook instance = new Facebook();

	public void postMessageWithLinkAndLinkToImage(string message, string link, string linkName, string linkToImage, string caption, Action<string, object> completionHandler)
	{
		Debug.Log("Facebook: post \"" + message + "\" " + link);
		completionHandler(null, null);
	}
}
