/*
 * Store button that buys a coin pack. A click is ignored while storeListener is waiting, shows
 * failMenu when in-app buying is off, and otherwise starts the purchase coroutine. The coroutine
 * uses androidINAPTrans on the shared score object as a state flag: 0 idle, 1 pending, 2 success.
 * It sends the store request and polls every frame until something else changes the flag, credits
 * the coins on success, then clears the flag.
 */
using UnityEngine;
using System.Collections;

// INAPP
[System.Serializable]
public class BPurchase01 : ButtonPU 
{
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	private guiScrollList guiscroll;
	public GetProduct storeListener;
	public GameObject loading;
	private AudioSource coinSound;
	public GameObject failMenu;
	
	protected override void Start () 
	{
		guiscroll = (guiScrollList)GameObject.FindWithTag("scrollT").GetComponent(typeof(guiScrollList));
		isGlobalMode=false;
		GameObject tempQ = GameObject.FindGameObjectWithTag("ScoreGlobalUNL"); // TEST IF SCORE-GLOBAL EXISTS (BEGIN-SCENE)
		if(tempQ)
		{
			isGlobalMode=true;
			globalScoreUNL = (scoreGlobalUNL)tempQ.GetComponent(typeof(scoreGlobalUNL));
		}
		// The sound is taken from this object, so it needs its own AudioSource.
		coinSound = GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	public override void clickMePU()
	{
		bool wait01 =true;
		FlurryAndroid.logEvent("B_Coins01");

		if(storeListener.waiting == wait01) guiscroll.focus = 0;
		else if(globalScoreUNL.androidINAP) StartCoroutine(purchase());
		else failMenu.SetActiveRecursively(true);
	}
	
	public override IEnumerator purchase()
	{
		Debug.Log("aqui1"+globalScoreUNL.androidINAPTrans);
		
		// A flag above 0 means a purchase is already running, so a second tap doesn't start
		// another request.
		if(globalScoreUNL.androidINAPTrans > 0)
		{
			guiscroll.focus = 0;
			yield break;
		}
		Debug.Log("aqui2");
		globalScoreUNL.androidINAPTrans = 1;
		guiscroll.focus = 10;
		Debug.Log("aqui3");
		this.loading.SetActiveRecursively(true);
		Debug.Log("aqui4");
		// googleOrAmazon picks the store call: 0 or 1. Any other value sends nothing and leaves
		// the loop below waiting.
		if(globalScoreUNL.googleOrAmazon == 0) IABAndroid.purchaseProduct("com.melvifen.aby.product1");
		if(globalScoreUNL.googleOrAmazon == 1)AmazonIAP.initiatePurchaseRequest("com.melvifen.aby.product1");
		Debug.Log("aqui5");
		while(globalScoreUNL.androidINAPTrans == 1) yield return null; //WAIT RESPONSE OF INAPP REQUEST
		
		Debug.Log("aqui6");
		
		this.loading.SetActiveRecursively(false);
		guiscroll.focus = 0;
		
		if(globalScoreUNL.androidINAPTrans == 2)
		{
			// For example, 500 coins become 2500, and the new total is saved right away.
			globalScoreUNL.totalCoins += 2000;
			globalScoreUNL.isInApp = 1;
			coinSound.Play();
			globalScoreUNL.writeToDisk();
		}
		
		// The flag is cleared after a success or any other result, so the next purchase can start.
		globalScoreUNL.androidINAPTrans = 0;
	}

	public override void Main() {}

}
