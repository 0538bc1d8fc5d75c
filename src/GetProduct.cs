/*
 * Turns Google or Amazon purchase results into androidINAPTrans on the score holder: the handlers
 * are attached to both plug-ins' static events while the component is enabled and detached when it
 * is disabled, so a disabled listener changes nothing. The score holder is found by its
 * ScoreGlobalUNL tag in Start.
 */
using UnityEngine;
using System.Collections;

// STORE LISTENER: THE ANSWER OF A GOOGLE OR AMAZON PURCHASE ENDS ITS WAIT (androidINAPTrans 2 PAID, 3 NOT PAID)
[System.Serializable]
public class GetProduct : MonoBehaviour
{
	public bool waiting = false;
	private scoreGlobalUNL globalScoreUNL;

	void Start ()
	{
		globalScoreUNL = (scoreGlobalUNL)GameObject.FindGameObjectWithTag("ScoreGlobalUNL").GetComponent(typeof(scoreGlobalUNL));
	}

	void OnEnable()
	{
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceeded;
		IABAndroidManager.purchaseFailedEvent += purchaseFailed;
		AmazonIAPManager.purchaseSucceededEvent += purchaseSucceeded;
		AmazonIAPManager.purchaseFailedEvent += purchaseFailed;
	}

	void OnDisable()
	{
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceeded;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailed;
		AmazonIAPManager.purchaseSucceededEvent -= purchaseSucceeded;
		AmazonIAPManager.purchaseFailedEvent -= purchaseFailed;
	}

	void purchaseSucceeded(string productId)
	{
		globalScoreUNL.androidINAPTrans = 2;
	}

	void purchaseFailed(string error)
	{
		globalScoreUNL.androidINAPTrans = 3;
	}
}
