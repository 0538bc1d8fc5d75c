// STAND-INS OF THE AD PLUG-INS: Chartboost (androidCBBinding) and AdWhirl (AdWhirlAndroidBinding).
// No ad is shown: each call prints what it would do.
using UnityEngine;

public static class androidCBBinding
{
	public static void cacheInterstitial()
	{
		Debug.Log("Chartboost: cache interstitial");
	}

	public static void showInterstitial()
	{
		Debug.Log("Chartboost: show interstitial");
	}
}

public static class AdWhirlAndroidBinding
{
	public static void destroyBanner()
	{
		Debug.Log("AdWhirl: destroy banner");
	}
}
