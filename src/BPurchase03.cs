/*
 * Same coin-pack purchase flow as the other purchase button, using the shared androidINAPTrans
 * flag (0 idle, 1 pending, 2 success) to block overlapping requests and to wait for the store's
 * answer. It differs only in the product it requests, the 10000 coins it credits and a coin sound
 * assigned in the inspector instead of fetched.
 */
using UnityEngine;
using System.Collections;

// INAPP
[System.Serializable]
public class BPurchase03 : ButtonPU 
{
	private scoreGlobalUNL globalScoreUNL;
	private bool isGlobalMode;
	private guiScrollList guiscroll;
	public GetProduct storeListener;
	public GameObject loading;
	public AudioSource coinSound;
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
	}
	
	public override void clickMePU()
	{
		bool wait01 =true;
		FlurryAndroid.logEvent("B_Coins03");
		// If storeListener is still waiting, the click only resets the scroll focus.
		if(storeListener.waiting == wait01) guiscroll.focus = 0;
		else if(globalScoreUNL.androidINAP) StartCoroutine(purchase());
		else failMenu.SetActiveRecursively(true);
	}
	
	public override IEnumerator purchase()
	{
		if(globalScoreUNL.androidINAPTrans > 0)
		{
			guiscroll.focus = 0;
			yield break;
		}
		
		globalScoreUNL.androidINAPTrans = 1;
		// Focus 10 is held while the request is pending and reset to 0 once it ends.
		guiscroll.focus = 10;
		this.loading.SetActiveRecursively(true);
		if(globalScoreUNL.googleOrAmazon == 0) IABAndroid.purchaseProduct("com.melvifen.aby.product3");
		if(globalScoreUNL.googleOrAmazon == 1)AmazonIAP.initiatePurchaseRequest("com.melvifen.aby.product3");
		while(globalScoreUNL.androidINAPTrans == 1) yield return null; //WAIT RESPONSE OF INAPP REQUEST
		
		this.loading.SetActiveRecursively(false);
		guiscroll.focus = 0;
		
		if(globalScoreUNL.androidINAPTrans == 2)
		{
			// For example, 300 coins become 10300; isInApp records that a purchase went through.
			globalScoreUNL.totalCoins += 10000;
			globalScoreUNL.isInApp = 1;
			coinSound.Play();
			globalScoreUNL.writeToDisk();
		}
		
		globalScoreUNL.androidINAPTrans = 0;
	}

	public override void Main() {}

}
