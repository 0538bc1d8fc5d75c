/*
 * Holds the player's coins, records per world, purchases, tutorial steps and the three active
 * missions; writeToDisk stores part of them in PlayerPrefs and saves.
 */
using UnityEngine;
using System.Collections;

// PLAYER'S SCORE AND PROGRESS, KEPT BETWEEN THE SCENES
[System.Serializable]
public class scoreGlobalUNL : MonoBehaviour
{
	public int totalCoins = 0;
	public int doubleCoin = 0;
	public int androidINAPTrans = 0; // 0 NONE, 1 WAITING, 2 PAID, OTHER NOT PAID
	public int googleOrAmazon = 0; // 0 GOOGLE, 1 AMAZON
	public int isInApp = 0;
	public int numRaces = 0;
	public int mundoToLoad = 1;
	public int maxDistance01 = 0;
	public int maxDistance02 = 0;
	public int maxDistance03 = 0;
	public int maxDistance04 = 0;
	public int firstTime = 0;
	public int numTurboPU = 0;
	public int tutoMalo03 = 0;
	public int tutoMalo04 = 0;
	public int tutoStore = 0;
	public bool androidINAP = false; // BILLING SUPPORTED
	public bool aPayVersion = false;
	public bool dieWin = false;
	public bool shoudlFreeTuto = false;
	public genericMision activeM1 = null;
	public genericMision activeM2 = null;
	public genericMision activeM3 = null;

	/// <summary>
	/// Store and platform fields, the race count, the world choice, firstTime and the bool flags
	/// are not written.
	/// </summary>
	public void writeToDisk()
	{
		PlayerPrefs.SetInt("totalCoins", totalCoins);
		PlayerPrefs.SetInt("doubleCoin", doubleCoin);
		PlayerPrefs.SetInt("isInApp", isInApp);
		PlayerPrefs.SetInt("maxDistance01", maxDistance01);
		PlayerPrefs.SetInt("maxDistance02", maxDistance02);
		PlayerPrefs.SetInt("maxDistance03", maxDistance03);
		PlayerPrefs.SetInt("maxDistance04", maxDistance04);
		PlayerPrefs.SetInt("numTurboPU", numTurboPU);
		PlayerPrefs.SetInt("tutoMalo03", tutoMalo03);
		PlayerPrefs.SetInt("tutoMalo04", tutoMalo04);
		PlayerPrefs.SetInt("tutoStore", tutoStore);
		// Only each mission's num is kept, not numCompletado or dificult; all three missions must
		// be set, or this throws NullReferenceException.
		PlayerPrefs.SetInt("activeM1", activeM1.num);
		PlayerPrefs.SetInt("activeM2", activeM2.num);
		PlayerPrefs.SetInt("activeM3", activeM3.num);
		PlayerPrefs.Save();
	}
}
