/*
 * Runs the end-of-run screen of a Unity runner game. Start caches scene objects, mission widgets
 * and the shared score object, and customStart must run after it as a coroutine when a run ends.
 * customStart shows the distance and coins, banks the coins, records per-world best distances,
 * pays for missions that changed during the run and may run a tutorial dialog chain. It then
 * starts mUpdate (touch) or mUpdateMouse (mouse), which poll the run, menu, store and share
 * buttons until a scene loads. The Facebook and Twitter share coroutines wait on flags set by the
 * event handlers subscribed in OnEnable, and a successful share adds 200 coins once per end
 * screen.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// MonoBehaviour whose public fields are assigned in the Inspector, except playCamera and
/// clickSound, which Start overwrites by looking up tagged objects.
/// </summary>
[Serializable]
public class DieWindow : MonoBehaviour
{
	/// <summary>
	/// Result of the last Facebook login callback. shareFacebook reads it only after faceRequest
	/// turns true, so each callback sets it before raising that flag.
	/// </summary>
	private bool facebookLoginReady = false;

	private bool facebookReauthReady = false;

	/// <summary>
	/// Wait-release flag. shareFacebook clears it before a login and loops until facebookLogin,
	/// facebookLoginFailed, postScoreFinish or postFacebookCompletion sets it true again.
	/// </summary>
	private bool faceRequest = false;

	/// <summary>
	/// Same release pattern as faceRequest, used for the reauthorization step and set by
	/// facebookReath and facebookReathFail.
	/// </summary>
	private bool faceRequest2 = false;

	private string faceUser;

	private FoxfRunnerUnl foxRunner;

	private bool twitterLoginReady = false;

	/// <summary>
	/// Cleared by shareTwitter before showing the login dialog and set true by every Twitter
	/// callback in this class, which ends the wait loop.
	/// </summary>
	private bool twitterRequest = false;

	/// <summary>
	/// Reward guards shared by all share-success handlers, so that only the first success on this
	/// screen pays 200 coins. customStart resets both for each new end screen.
	/// </summary>
	private bool onceTwitter = false;

	private bool onceFacebook = false;

	public Transform coinsTrans = null;

	private float coinsPos = 0f;

	private Animation anim = null;

	/// <summary>
	/// False while customStart is building the screen and true once the input coroutine has been
	/// started.
	/// </summary>
	public bool isDie = false;

	private GameObject abyObject = null;

	private RandomLevel02 randLevel = null;

	private ColocaPowerUP colocaPU = null;

	public Collider runButtonCollider = null;

	public Collider menuButtonCollider = null;

	public Collider storeButtonCollider = null;

	public Collider gameCenterCollider = null;

	public Collider facebookCollider = null;

	public Collider twitterCollider = null;

	private CameraRunnerUnl camRunner = null;

	/// <summary>
	/// Whole meters, truncated from camRunner.distanceRunned. It is shared by the distance label,
	/// the record check and both share messages.
	/// </summary>
	private int distance;

	private bool newRecord = false;

	public UILabel distText = null;

	private coinsCount coinsC = null;

	private int coins;

	public UILabel coinsText = null;

	public UILabel coinsTotal = null;

	/// <summary>
	/// True only when Start finds an object tagged ScoreGlobalUNL. Coin banking, records, mission
	/// display and the share texts depend on it.
	/// </summary>
	private bool isGlobalMode = false;

	private scoreGlobalUNL globalScoreUNL = null;

	private bool isMobile = false;

	/// <summary>
	/// The input coroutines idle while this is nonzero. Nothing in this class changes it.
	/// </summary>
	public int focus = 0;

	public Camera playCamera = null;

	public GameObject highScore = null;

	public GameObject misionCump = null;

	/// <summary>
	/// Widgets for the three missions that were active when the run began. The UILabel lines serve
	/// the default text path and the matching ...CKF TextMesh lines serve the custom-font path. The
	/// Did renderer marks a slot done, and the Mat renderer gets a material per difficulty.
	/// </summary>
	private UILabel Challenge1Line1 = null;

	private UILabel Challenge1Line2 = null;

	private UILabel Challenge1Line3 = null;

	private Renderer Challenge1Did = null;

	private Renderer challenge1Mat = null;

	public TextMesh challenge1Line1CKF = null;

	public TextMesh challenge1Line2CKF = null;

	public TextMesh challenge1Line3CKF = null;

	public TextMesh challenge1Line1CKFNew = null;

	public TextMesh challenge1Line2CKFNew = null;

	private UILabel Challenge2Line1 = null;

	private UILabel Challenge2Line2 = null;

	private UILabel Challenge2Line3 = null;

	private Renderer Challenge2Did = null;

	private Renderer challenge2Mat = null;

	public TextMesh challenge2Line1CKF = null;

	public TextMesh challenge2Line2CKF = null;

	public TextMesh challenge2Line3CKF = null;

	public TextMesh challenge2Line1CKFNew = null;

	public TextMesh challenge2Line2CKFNew = null;

	private UILabel Challenge3Line1 = null;

	private UILabel Challenge3Line2 = null;

	private UILabel Challenge3Line3 = null;

	private Renderer Challenge3Did = null;

	private Renderer challenge3Mat = null;

	public TextMesh challenge3Line1CKF = null;

	public TextMesh challenge3Line2CKF = null;

	public TextMesh challenge3Line3CKF = null;

	public TextMesh challenge3Line1CKFNew = null;

	public TextMesh challenge3Line2CKFNew = null;

	/// <summary>
	/// Widgets for the mission that replaces a completed one in each slot. Their Animation is
	/// played to reveal the new mission.
	/// </summary>
	private UILabel Challenge1NewLine1 = null;

	private UILabel Challenge1NewLine2 = null;

	private Animation Challenge1Anim = null;

	private Renderer challenge1NewMat = null;

	private UILabel Challenge2NewLine1 = null;

	private UILabel Challenge2NewLine2 = null;

	private Animation Challenge2Anim = null;

	private Renderer challenge2NewMat = null;

	private UILabel Challenge3NewLine1 = null;

	private UILabel Challenge3NewLine2 = null;

	private Animation Challenge3Anim = null;

	private Renderer challenge3NewMat = null;

	public GameObject leaderGO = null;

	public LeaderBoardDieWin leader = null;

	/// <summary>
	/// Snapshot of globalScoreUNL.activeM1-3 taken in Start. customStart treats a slot as completed
	/// when its num no longer equals the current active mission's num.
	/// </summary>
	private genericMision oldMision1 = null;

	private genericMision oldMision2 = null;

	private genericMision oldMision3 = null;

	private genericMision newMision1 = null;

	private genericMision newMision2 = null;

	private genericMision newMision3 = null;

	private int oldMision1Complete;

	private int oldMision2Complete;

	private int oldMision3Complete;

	/// <summary>
	/// Multiplier applied to mission coin rewards in customStart.
	/// </summary>
	private int mult = 1;

	private MissionsTexts textMissions = null;

	public GameObject pauseButton = null;

	public pauseMenuUNL pauseScript = null;

	public AudioSource clickSound = null;

	private Camera cam2d = null;

	private Camera storeCam = null;

	/// <summary>
	/// Set in Start when an object tagged storeCam already exists. The store branches in the input
	/// loops test it.
	/// </summary>
	private bool isStoreAvalible = false;

	public GameObject misionComplete = null;

	public ParticleEmitter particle = null;

	public GameObject premio1 = null;

	public GameObject premio2 = null;

	public GameObject premio3 = null;

	public GameObject premio4 = null;

	public GameObject premio5 = null;

	/// <summary>
	/// Materials indexed by mission difficulty 1 to 5. A difficulty outside that range leaves the
	/// slot's current material in place.
	/// </summary>
	public Material mat1 = null;

	public Material mat2 = null;

	public Material mat3 = null;

	public Material mat4 = null;

	public Material mat5 = null;

	public AudioSource bigRegardS = null;

	public Animation loading = null;

	/// <summary>
	/// Set in customStart when the language test chooses the TextMesh font path instead of the
	/// UILabel path.
	/// </summary>
	private bool isCKJ = false;

	private Font CKJFont = null;

	public GameObject dialog01 = null;

	public GameObject dialog02 = null;

	public GameObject dialog03 = null;

	public GameObject dialog04 = null;

	public GameObject dialog05 = null;

	public GameObject dialog06 = null;

	private float mTime = 0f;

	/// <summary>
	/// Holds the latest Input.anyKeyDown value while a tutorial dialog waits for a press.
	/// </summary>
	private bool anyKey = false;

	public GameObject arrow01 = null;

	/// <summary>
	/// Tutorial progress: -1 means none, 1 means the arrow to the store is shown and the other
	/// buttons are disabled, and 2 means the store has been tapped and the buttons are enabled
	/// again.
	/// </summary>
	public int tutoState = -1;

	/// <summary>
	/// Subscribes the share callbacks each time the object is enabled. OnDisable removes the same
	/// pairs, so the two lists must stay matched or handlers keep firing after disable.
	/// </summary>
	public virtual void OnEnable()
	{
		FacebookManager.sessionOpenedEvent += new Action(facebookLogin);
		FacebookManager.loginFailedEvent += new Action<string>(facebookLoginFailed);
		FacebookManager.reauthorizationFailedEvent += new Action<string>(facebookReathFail);
		FacebookManager.reauthorizationSucceededEvent += new Action(facebookReath);
		FacebookManager.dialogCompletedEvent += new Action(faceDialogCompleted);
		FacebookManager.dialogDidNotCompleteEvent += new Action(faceDialogFail);
		TwitterAndroidManager.loginDidSucceedEvent += new Action<string>(loginDidSucceedEvent);
		TwitterAndroidManager.loginDidFailEvent += new Action<string>(loginDidFailEvent);
		TwitterAndroidManager.requestSucceededEvent += new Action<object>(requestSucceededEvent);
		TwitterAndroidManager.requestFailedEvent += new Action<string>(requestFailedEvent);
	}

	public virtual void OnDisable()
	{
		// Removal works with a fresh delegate because C# delegates compare equal when their target
		// and method match.
		FacebookManager.sessionOpenedEvent -= new Action(facebookLogin);
		FacebookManager.loginFailedEvent -= new Action<string>(facebookLoginFailed);
		FacebookManager.reauthorizationFailedEvent -= new Action<string>(facebookReathFail);
		FacebookManager.reauthorizationSucceededEvent -= new Action(facebookReath);
		FacebookManager.dialogCompletedEvent -= new Action(faceDialogCompleted);
		FacebookManager.dialogDidNotCompleteEvent -= new Action(faceDialogFail);
		TwitterAndroidManager.loginDidSucceedEvent -= new Action<string>(loginDidSucceedEvent);
		TwitterAndroidManager.loginDidFailEvent -= new Action<string>(loginDidFailEvent);
		TwitterAndroidManager.requestSucceededEvent -= new Action<object>(requestSucceededEvent);
		TwitterAndroidManager.requestFailedEvent -= new Action<string>(requestFailedEvent);
	}

	/// <summary>
	/// Starts faceDialog as a coroutine because the reward step there yields.
	/// </summary>
	private void faceDialogCompleted()
	{
		StartCoroutine(faceDialog());
	}

	/// <summary>
	/// Sets the ready flag before raising faceRequest, so the waiting shareFacebook loop sees the
	/// final login result when it resumes.
	/// </summary>
	public virtual void facebookLogin()
	{
		facebookLoginReady = true;
		UnityEngine.Debug.Log("face login ok");
		faceRequest = true;
	}

	/// <summary>
	/// Records the failure but still raises faceRequest. Without that, shareFacebook would wait
	/// forever.
	/// </summary>
	public virtual void facebookLoginFailed(string error)
	{
		UnityEngine.Debug.Log("face login ko");
		facebookLoginReady = false;
		faceRequest = true;
		UnityEngine.Debug.Log(error);
	}

	/// <summary>
	/// Releases the reauthorization wait in shareFacebook with success recorded.
	/// </summary>
	public virtual void facebookReath()
	{
		facebookReauthReady = true;
		UnityEngine.Debug.Log("face reath");
		faceRequest2 = true;
		UnityEngine.Debug.Log("reath success");
	}

	/// <summary>
	/// Releases the reauthorization wait with failure recorded, which makes shareFacebook hide the
	/// loading indicator and stop.
	/// </summary>
	public virtual void facebookReathFail(string error)
	{
		UnityEngine.Debug.Log("face reauth ko");
		facebookReauthReady = false;
		faceRequest2 = true;
		UnityEngine.Debug.Log(error);
	}

	/// <summary>
	/// Marks the Facebook reward as taken without paying anything, so later Facebook success
	/// handlers on this screen add no coins.
	/// </summary>
	public virtual void faceDialogFail()
	{
		UnityEngine.Debug.Log("face dialog end");
		if (!onceFacebook)
		{
			onceFacebook = true;
		}
	}

	public virtual void postScoreFinish(bool didSucceed)
	{
		UnityEngine.Debug.Log("score post suceeded? " + didSucceed);
		faceRequest = true;
	}

	/// <summary>
	/// Adds 200 coins once per screen. The checked block throws OverflowException instead of
	/// wrapping if totalCoins would pass int.MaxValue.
	/// </summary>
	public virtual IEnumerator faceDialog()
	{
		UnityEngine.Debug.Log("face dialog end");
		if (!onceFacebook)
		{
			globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + 200);
			onceFacebook = true;
			UnityEngine.Debug.Log("facebook reward");
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Pays only when success is true and no Facebook reward has been paid yet. It hides the
	/// loading indicator in every case.
	/// </summary>
	public virtual IEnumerator faceComposerSucces(bool success)
	{
		UnityEngine.Debug.Log("face composer end");
		if (success && !onceFacebook)
		{
			globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + 200);
			onceFacebook = true;
			UnityEngine.Debug.Log("facebook reward");
			yield return new WaitForSeconds(0.1f);
		}
		loading.transform.renderer.enabled = false;
	}

	/// <summary>
	/// Sets twitterLoginReady and releases the login wait in shareTwitter.
	/// </summary>
	public virtual void loginDidSucceedEvent(string username)
	{
		twitterLoginReady = true;
		twitterRequest = true;
		UnityEngine.Debug.Log("twitter ready");
	}

	/// <summary>
	/// Releases the login wait and hides the loading indicator. shareTwitter then skips posting
	/// because TwitterAndroid.isLoggedIn is still false.
	/// </summary>
	public virtual void loginDidFailEvent(string error)
	{
		twitterRequest = true;
		twitterLoginReady = false;
		loading.transform.renderer.enabled = false;
	}

	/// <summary>
	/// Success callback for the post made in shareTwitter. The first success on this screen adds
	/// 200 coins, and every call releases twitterRequest.
	/// </summary>
	public virtual void requestSucceededEvent(object response)
	{
		UnityEngine.Debug.Log("twitter post");
		if (!onceTwitter)
		{
			globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + 200);
			onceTwitter = true;
			UnityEngine.Debug.Log("twitter reward");
		}
		twitterRequest = true;
	}

	/// <summary>
	/// Releases the wait and hides the loading indicator without paying.
	/// </summary>
	public virtual void requestFailedEvent(string error)
	{
		UnityEngine.Debug.Log("twitter post fail");
		twitterRequest = true;
		loading.transform.renderer.enabled = false;
	}

	/// <summary>
	/// Same effect as loginDidSucceedEvent, but it is not among the handlers subscribed in
	/// OnEnable.
	/// </summary>
	public virtual void twitterLogin()
	{
		twitterLoginReady = true;
		twitterRequest = true;
		UnityEngine.Debug.Log("twitter ready");
	}

	public virtual void twitterLoginFailed(string error)
	{
		twitterRequest = true;
		twitterLoginReady = false;
	}

	/// <summary>
	/// Unlike requestSucceededEvent, this reward path also plays bigRegardS.
	/// </summary>
	public virtual void twitterPost()
	{
		UnityEngine.Debug.Log("twitter post");
		if (!onceTwitter)
		{
			globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + 200);
			onceTwitter = true;
			UnityEngine.Debug.Log("twitter reward");
			bigRegardS.Play();
		}
		twitterRequest = true;
	}

	public virtual void twitterPostFailed()
	{
		UnityEngine.Debug.Log("twitter post fail");
		twitterRequest = true;
	}

	/// <summary>
	/// Combines the success and failure paths: it pays 200 coins and plays the sound only on the
	/// first success, and it releases twitterRequest in both cases.
	/// </summary>
	public virtual void twitterShit(bool succes)
	{
		if (succes)
		{
			UnityEngine.Debug.Log("twitter post");
			if (!onceTwitter)
			{
				globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + 200);
				onceTwitter = true;
				bigRegardS.Play();
			}
		}
		twitterRequest = true;
	}

	public virtual void reFacebook()
	{
	}

	/// <summary>
	/// Finds FoxNode, the cameras, the click sound, the score object, the generator components and
	/// the rail camera by name or tag. Each lookup except storeCam, ScoreGlobalUNL and PlusPunt
	/// throws if its object is missing.
	/// </summary>
	public virtual void Start()
	{
		foxRunner = (FoxfRunnerUnl)GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
		// Height over width. For example, 640 wide by 960 tall gives 1.5 and keeps the Inspector
		// layout, while 640 by 1136 gives 1.775 and moves and rescales the high-score, mission and
		// coin widgets.
		float ratio = 1.5f;
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		ratio = screenHeight / screenWidth;
		if (!(ratio <= 1.501f))
		{
			highScore.transform.localPosition = new Vector3(2.166711f, 2.696298f, -1.231083f);
			highScore.transform.localScale = new Vector3(2, 2, 2);
			misionCump.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
			coinsTrans.localPosition = new Vector3(-1.035429f, 3.599575f, 0.2789917f);
			coinsTrans.localScale = new Vector3(0.02605155f, 0.0247399f, 0.0247399f);
		}
		playCamera = (Camera)GameObject.FindWithTag("gameCam").GetComponent(typeof(Camera));
		clickSound = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
		// Hides the mission-complete banner and the leaderboard until customStart shows them.
		misionComplete.SetActiveRecursively(false);
		leaderGO.SetActiveRecursively(false);
		if (GameObject.FindWithTag("storeCam"))
		{
			isStoreAvalible = true;
			storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
		}
		cam2d = (Camera)GameObject.FindWithTag("GUICam").GetComponent(typeof(Camera));
		isMobile = false;
		// Touch input on iPhone and Android, mouse input everywhere else. customStart picks the
		// input coroutine from this.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			isMobile = true;
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			isMobile = true;
		}
		mult = 1;
		GameObject scoreObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (scoreObject)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)scoreObject.GetComponent(typeof(scoreGlobalUNL));
			if (globalScoreUNL.doubleCoin == 2)
			{
				mult = 1;
			}
			else
			{
				mult = 1;
			}
			// Takes the mission snapshot here, once, before the run, so that customStart can
			// detect the slots that changed by the end of the run.
			oldMision1 = globalScoreUNL.activeM1;
			oldMision2 = globalScoreUNL.activeM2;
			oldMision3 = globalScoreUNL.activeM3;
			newMision1 = null;
			newMision2 = null;
			newMision3 = null;
			// Requires children named Challenge1-3 and NEWChallenge1-3, each with toon/Line1..
			// labels, and each old slot with a SCORE_CHAL_DONE renderer. A missing child makes
			// Find return null and the GetComponent call throw.
			Transform challenge1Transform = base.transform.Find("Challenge1");
			Challenge1Line1 = (UILabel)challenge1Transform.Find("toon/Line1").GetComponent(typeof(UILabel));
			Challenge1Line2 = (UILabel)challenge1Transform.Find("toon/Line2").GetComponent(typeof(UILabel));
			Challenge1Line3 = (UILabel)challenge1Transform.Find("toon/Line3").GetComponent(typeof(UILabel));
			Challenge1Did = (Renderer)challenge1Transform.Find("SCORE_CHAL_DONE").GetComponent(typeof(Renderer));
			Challenge1Did.enabled = false;
			challenge1Mat = challenge1Transform.renderer;
			Transform challenge2Transform = base.transform.Find("Challenge2");
			Challenge2Line1 = (UILabel)challenge2Transform.Find("toon/Line1").GetComponent(typeof(UILabel));
			Challenge2Line2 = (UILabel)challenge2Transform.Find("toon/Line2").GetComponent(typeof(UILabel));
			Challenge2Line3 = (UILabel)challenge2Transform.Find("toon/Line3").GetComponent(typeof(UILabel));
			Challenge2Did = (Renderer)challenge2Transform.Find("SCORE_CHAL_DONE").GetComponent(typeof(Renderer));
			Challenge2Did.enabled = false;
			challenge2Mat = challenge2Transform.renderer;
			Transform challenge3Transform = base.transform.Find("Challenge3");
			Challenge3Line1 = (UILabel)challenge3Transform.Find("toon/Line1").GetComponent(typeof(UILabel));
			Challenge3Line2 = (UILabel)challenge3Transform.Find("toon/Line2").GetComponent(typeof(UILabel));
			Challenge3Line3 = (UILabel)challenge3Transform.Find("toon/Line3").GetComponent(typeof(UILabel));
			Challenge3Did = (Renderer)challenge3Transform.Find("SCORE_CHAL_DONE").GetComponent(typeof(Renderer));
			Challenge3Did.enabled = false;
			challenge3Mat = challenge3Transform.renderer;
			Transform newChallenge1Transform = base.transform.Find("NEWChallenge1");
			Challenge1NewLine1 = (UILabel)newChallenge1Transform.Find("toon/Line1").GetComponent(typeof(UILabel));
			Challenge1NewLine2 = (UILabel)newChallenge1Transform.Find("toon/Line2").GetComponent(typeof(UILabel));
			Challenge1Anim = (Animation)newChallenge1Transform.GetComponent(typeof(Animation));
			challenge1NewMat = newChallenge1Transform.renderer;
			Transform newChallenge2Transform = base.transform.Find("NEWChallenge2");
			Challenge2NewLine1 = (UILabel)newChallenge2Transform.Find("toon/Line1").GetComponent(typeof(UILabel));
			Challenge2NewLine2 = (UILabel)newChallenge2Transform.Find("toon/Line2").GetComponent(typeof(UILabel));
			Challenge2Anim = (Animation)newChallenge2Transform.GetComponent(typeof(Animation));
			challenge2NewMat = newChallenge2Transform.renderer;
			Transform newChallenge3Transform = base.transform.Find("NEWChallenge3");
			Challenge3NewLine1 = (UILabel)newChallenge3Transform.Find("toon/Line1").GetComponent(typeof(UILabel));
			Challenge3NewLine2 = (UILabel)newChallenge3Transform.Find("toon/Line2").GetComponent(typeof(UILabel));
			Challenge3Anim = (Animation)newChallenge3Transform.GetComponent(typeof(Animation));
			challenge3NewMat = newChallenge3Transform.renderer;
			// Uses the custom-font TextMesh path when the saved language is zh-Hant or zh-Hans, or
			// when the system language is Chinese, Korean, Japanese or Russian, and hides the
			// UILabels. Otherwise it hides all fifteen TextMeshes. customStart repeats this test,
			// and the two must stay identical.
			if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese || Application.systemLanguage == SystemLanguage.Russian)
			{
				Challenge1Line1.enabled = false;
				Challenge1Line2.enabled = false;
				Challenge1Line3.enabled = false;
				Challenge2Line1.enabled = false;
				Challenge2Line2.enabled = false;
				Challenge2Line3.enabled = false;
				Challenge3Line1.enabled = false;
				Challenge3Line2.enabled = false;
				Challenge3Line3.enabled = false;
				Challenge1NewLine1.enabled = false;
				Challenge1NewLine2.enabled = false;
				Challenge2NewLine1.enabled = false;
				Challenge2NewLine2.enabled = false;
				Challenge3NewLine1.enabled = false;
				Challenge3NewLine2.enabled = false;
			}
			else
			{
				challenge1Line1CKF.renderer.enabled = false;
				challenge1Line2CKF.renderer.enabled = false;
				challenge1Line3CKF.renderer.enabled = false;
				challenge2Line1CKF.renderer.enabled = false;
				challenge2Line2CKF.renderer.enabled = false;
				challenge2Line3CKF.renderer.enabled = false;
				challenge3Line1CKF.renderer.enabled = false;
				challenge3Line2CKF.renderer.enabled = false;
				challenge3Line3CKF.renderer.enabled = false;
				challenge1Line1CKFNew.renderer.enabled = false;
				challenge1Line2CKFNew.renderer.enabled = false;
				challenge2Line1CKFNew.renderer.enabled = false;
				challenge2Line2CKFNew.renderer.enabled = false;
				challenge3Line1CKFNew.renderer.enabled = false;
				challenge3Line2CKFNew.renderer.enabled = false;
			}
		}
		anim = (Animation)base.transform.GetComponent(typeof(Animation));
		abyObject = GameObject.FindWithTag("AbyUNL");
		// RandomLevel02, ColocaPowerUP and MissionsTexts must all sit on the object tagged
		// generator.
		randLevel = (RandomLevel02)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(RandomLevel02));
		colocaPU = (ColocaPowerUP)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ColocaPowerUP));
		textMissions = (MissionsTexts)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(MissionsTexts));
		camRunner = (CameraRunnerUnl)GameObject.FindGameObjectWithTag("RailCam").transform.GetComponent(typeof(CameraRunnerUnl));
		// coinsC stays null when there is no object tagged PlusPunt.
		GameObject plusPuntObject = GameObject.FindWithTag("PlusPunt");
		if (plusPuntObject)
		{
			coinsC = (coinsCount)plusPuntObject.transform.GetComponent(typeof(coinsCount));
		}
	}

	/// <summary>
	/// Builds the end screen after a run. It depends on the fields set in Start, and it resets
	/// Time.timeScale to 1 first so that its waits and animations run at normal speed.
	/// </summary>
	public virtual IEnumerator customStart()
	{
		Time.timeScale = 1f;
		// In the isNavidad mode the store arrow is hidden and the tutorial state reset before any
		// dialog logic runs.
		if (foxRunner.isNavidad)
		{
			arrow01.SetActiveRecursively(false);
			tutoState = -1;
		}
		gameCenterCollider.gameObject.SetActiveRecursively(false);
		facebookCollider.transform.localPosition = new Vector3(-1.374f, 1.218f, 0.2812f);
		// Counts races when aPayVersion is false. For example, counts 1 and 2 do nothing, count 3
		// caches an interstitial, count 4 does nothing, and count 5 shows it and resets to 0, so
		// one is shown every fifth race.
		if (!globalScoreUNL.aPayVersion)
		{
			globalScoreUNL.numRaces = checked(globalScoreUNL.numRaces + 1);
			if (globalScoreUNL.numRaces == 3)
			{
				androidCBBinding.cacheInterstitial();
			}
			if (globalScoreUNL.numRaces > 4)
			{
				androidCBBinding.showInterstitial();
				globalScoreUNL.numRaces = 0;
			}
		}
		// Resets the reward guards so that each end screen allows one Facebook reward and one
		// Twitter reward.
		onceTwitter = false;
		onceFacebook = false;
		randLevel.destroyTracks();
		highScore.SetActiveRecursively(false);
		loading.transform.renderer.enabled = false;
		if (isGlobalMode && globalScoreUNL.isInApp == 0)
		{
			UnityEngine.Debug.Log("create Banner");
		}
		if (isGlobalMode)
		{
			print(Application.systemLanguage);
			print("idioma: " + PlayerPrefs.GetString("language"));
			// Same language test as in Start. The font checks run in sequence and the last match
			// wins. For example, a saved zh-Hans with a Korean system language loads CustomChino
			// and then CustomKorean, which is kept.
			if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese || Application.systemLanguage == SystemLanguage.Russian)
			{
				isCKJ = true;
				Shader shaderFont = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
				if (Application.systemLanguage == SystemLanguage.Japanese)
				{
					CKJFont = (Font)UnityEngine.Object.Instantiate(Resources.Load("CustomJapo", typeof(Font)));
				}
				if (Application.systemLanguage == SystemLanguage.Chinese)
				{
					CKJFont = (Font)UnityEngine.Object.Instantiate(Resources.Load("CustomChino", typeof(Font)));
				}
				if (PlayerPrefs.GetString("language") == "zh-Hant")
				{
					CKJFont = (Font)UnityEngine.Object.Instantiate(Resources.Load("CustomChino", typeof(Font)));
				}
				if (PlayerPrefs.GetString("language") == "zh-Hans")
				{
					CKJFont = (Font)UnityEngine.Object.Instantiate(Resources.Load("CustomChino", typeof(Font)));
				}
				if (Application.systemLanguage == SystemLanguage.Korean)
				{
					CKJFont = (Font)UnityEngine.Object.Instantiate(Resources.Load("CustomKorean", typeof(Font)));
				}
				if (Application.systemLanguage == SystemLanguage.Russian)
				{
					CKJFont = (Font)UnityEngine.Object.Instantiate(Resources.Load("CustomRuso", typeof(Font)));
				}
				// Each TextMesh gets the chosen font and that font's material, then the custom
				// shader and black _Color. Korean and Japanese also shrink characterSize to 0.8.
				// The same block repeats for all fifteen meshes.
				challenge1Line1CKF.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge1Line1CKF.characterSize = 0.8f;
				}
				challenge1Line1CKF.transform.renderer.material = CKJFont.material;
				challenge1Line1CKF.transform.renderer.material.shader = shaderFont;
				challenge1Line1CKF.transform.renderer.material.SetColor("_Color", Color.black);
				challenge1Line2CKF.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge1Line2CKF.characterSize = 0.8f;
				}
				challenge1Line2CKF.transform.renderer.material = CKJFont.material;
				challenge1Line2CKF.transform.renderer.material.shader = shaderFont;
				challenge1Line2CKF.transform.renderer.material.SetColor("_Color", Color.black);
				challenge1Line3CKF.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge1Line3CKF.characterSize = 0.8f;
				}
				challenge1Line3CKF.transform.renderer.material = CKJFont.material;
				challenge1Line3CKF.transform.renderer.material.shader = shaderFont;
				challenge1Line3CKF.transform.renderer.material.SetColor("_Color", Color.black);
				challenge2Line1CKF.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge2Line1CKF.characterSize = 0.8f;
				}
				challenge2Line1CKF.transform.renderer.material = CKJFont.material;
				challenge2Line1CKF.transform.renderer.material.shader = shaderFont;
				challenge2Line1CKF.transform.renderer.material.SetColor("_Color", Color.black);
				challenge2Line2CKF.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge2Line2CKF.characterSize = 0.8f;
				}
				challenge2Line2CKF.transform.renderer.material = CKJFont.material;
				challenge2Line2CKF.transform.renderer.material.shader = shaderFont;
				challenge2Line2CKF.transform.renderer.material.SetColor("_Color", Color.black);
				challenge2Line3CKF.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge2Line3CKF.characterSize = 0.8f;
				}
				challenge2Line3CKF.transform.renderer.material = CKJFont.material;
				challenge2Line3CKF.transform.renderer.material.shader = shaderFont;
				challenge2Line3CKF.transform.renderer.material.SetColor("_Color", Color.black);
				challenge3Line1CKF.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge3Line1CKF.characterSize = 0.8f;
				}
				challenge3Line1CKF.transform.renderer.material = CKJFont.material;
				challenge3Line1CKF.transform.renderer.material.shader = shaderFont;
				challenge3Line1CKF.transform.renderer.material.SetColor("_Color", Color.black);
				challenge3Line2CKF.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge3Line2CKF.characterSize = 0.8f;
				}
				challenge3Line2CKF.transform.renderer.material = CKJFont.material;
				challenge3Line2CKF.transform.renderer.material.shader = shaderFont;
				challenge3Line2CKF.transform.renderer.material.SetColor("_Color", Color.black);
				challenge3Line3CKF.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge3Line3CKF.characterSize = 0.8f;
				}
				challenge3Line3CKF.transform.renderer.material = CKJFont.material;
				challenge3Line3CKF.transform.renderer.material.shader = shaderFont;
				challenge3Line3CKF.transform.renderer.material.SetColor("_Color", Color.black);
				challenge1Line1CKFNew.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge1Line1CKFNew.characterSize = 0.8f;
				}
				challenge1Line1CKFNew.transform.renderer.material = CKJFont.material;
				challenge1Line1CKFNew.transform.renderer.material.shader = shaderFont;
				challenge1Line1CKFNew.transform.renderer.material.SetColor("_Color", Color.black);
				challenge1Line2CKFNew.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge1Line2CKFNew.characterSize = 0.8f;
				}
				challenge1Line2CKFNew.transform.renderer.material = CKJFont.material;
				challenge1Line2CKFNew.transform.renderer.material.shader = shaderFont;
				challenge1Line2CKFNew.transform.renderer.material.SetColor("_Color", Color.black);
				challenge2Line1CKFNew.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge2Line1CKFNew.characterSize = 0.8f;
				}
				challenge2Line1CKFNew.transform.renderer.material = CKJFont.material;
				challenge2Line1CKFNew.transform.renderer.material.shader = shaderFont;
				challenge2Line1CKFNew.transform.renderer.material.SetColor("_Color", Color.black);
				challenge2Line2CKFNew.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge2Line2CKFNew.characterSize = 0.8f;
				}
				challenge2Line2CKFNew.transform.renderer.material = CKJFont.material;
				challenge2Line2CKFNew.transform.renderer.material.shader = shaderFont;
				challenge2Line2CKFNew.transform.renderer.material.SetColor("_Color", Color.black);
				challenge3Line1CKFNew.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge3Line1CKFNew.characterSize = 0.8f;
				}
				challenge3Line1CKFNew.transform.renderer.material = CKJFont.material;
				challenge3Line1CKFNew.transform.renderer.material.shader = shaderFont;
				challenge3Line1CKFNew.transform.renderer.material.SetColor("_Color", Color.black);
				challenge3Line2CKFNew.font = CKJFont;
				if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese)
				{
					challenge3Line2CKFNew.characterSize = 0.8f;
				}
				challenge3Line2CKFNew.transform.renderer.material = CKJFont.material;
				challenge3Line2CKFNew.transform.renderer.material.shader = shaderFont;
				challenge3Line2CKFNew.transform.renderer.material.SetColor("_Color", Color.black);
				Challenge1Line1.enabled = false;
				Challenge1Line2.enabled = false;
				Challenge1Line3.enabled = false;
				Challenge2Line1.enabled = false;
				Challenge2Line2.enabled = false;
				Challenge2Line3.enabled = false;
				Challenge3Line1.enabled = false;
				Challenge3Line2.enabled = false;
				Challenge3Line3.enabled = false;
				Challenge1NewLine1.enabled = false;
				Challenge1NewLine2.enabled = false;
				Challenge2NewLine1.enabled = false;
				Challenge2NewLine2.enabled = false;
				Challenge3NewLine1.enabled = false;
				Challenge3NewLine2.enabled = false;
			}
			else
			{
				// Hides only the nine old-slot TextMeshes. Start has already hidden the six NEW
				// ones under the same language test.
				isCKJ = false;
				challenge1Line1CKF.renderer.enabled = false;
				challenge1Line2CKF.renderer.enabled = false;
				challenge1Line3CKF.renderer.enabled = false;
				challenge2Line1CKF.renderer.enabled = false;
				challenge2Line2CKF.renderer.enabled = false;
				challenge2Line3CKF.renderer.enabled = false;
				challenge3Line1CKF.renderer.enabled = false;
				challenge3Line2CKF.renderer.enabled = false;
				challenge3Line3CKF.renderer.enabled = false;
			}
		}
		misionComplete.SetActiveRecursively(false);
		leaderGO.SetActiveRecursively(false);
		isDie = false;
		anim.Play();
		// Truncates to whole meters. The checked cast throws OverflowException if the value is
		// outside the int range.
		distance = checked((int)camRunner.distanceRunned);
		// Pads the value to at least four digits and puts a point after the first digit. The ifs
		// run in sequence, so only one of them fires: 7 becomes "0.007", 42 becomes "0.042", 523
		// becomes "0.523" and 1234 becomes "1.234". Five or more digits stay as they are, so 12345
		// shows "12345 M".
		string mText = distance.ToString();
		pauseButton.SetActiveRecursively(false);
		pauseScript.desActivatePause();
		if (mText.Length == 1)
		{
			mText = "0.00" + mText;
		}
		if (mText.Length == 2)
		{
			mText = "0.0" + mText;
		}
		if (mText.Length == 3)
		{
			mText = "0." + mText;
		}
		if (mText.Length == 4)
		{
			mText = mText.Insert(1, ".");
		}
		mText = mText.Insert(mText.Length, " M");
		distText.text = mText;
		// Left-pads the run's coins to four digits. For example, 5 becomes "0005" and 42 becomes
		// "0042", while 12345 is shown unchanged.
		coins = coinsC.coins;
		string mText2 = coins.ToString();
		if (mText2.Length == 1)
		{
			mText2 = "000" + mText2;
		}
		if (mText2.Length == 2)
		{
			mText2 = "00" + mText2;
		}
		if (mText2.Length == 3)
		{
			mText2 = "0" + mText2;
		}
		coinsText.text = mText2;
		if (isGlobalMode)
		{
			// Banks this run's coins, then raises the best distance of the current world
			// (mundoToLoad 1 to 4) when it is beaten. Any other world value never sets newRecord.
			globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + coins);
			newRecord = false;
			if (globalScoreUNL.mundoToLoad == 1 && distance > globalScoreUNL.maxDistance01)
			{
				globalScoreUNL.maxDistance01 = distance;
				newRecord = true;
			}
			if (globalScoreUNL.mundoToLoad == 2 && distance > globalScoreUNL.maxDistance02)
			{
				globalScoreUNL.maxDistance02 = distance;
				newRecord = true;
			}
			if (globalScoreUNL.mundoToLoad == 3 && distance > globalScoreUNL.maxDistance03)
			{
				globalScoreUNL.maxDistance03 = distance;
				newRecord = true;
			}
			if (globalScoreUNL.mundoToLoad == 4 && distance > globalScoreUNL.maxDistance04)
			{
				globalScoreUNL.maxDistance04 = distance;
				newRecord = true;
			}
			// Four-digit padding of the total. Update rewrites this label every frame with
			// five-digit padding, so this value shows for at most one frame.
			string mText3 = globalScoreUNL.totalCoins.ToString();
			if (mText3.Length == 1)
			{
				mText3 = "000" + mText3;
			}
			if (mText3.Length == 2)
			{
				mText3 = "00" + mText3;
			}
			if (mText3.Length == 3)
			{
				mText3 = "0" + mText3;
			}
			coinsTotal.text = mText3;
			localizeMissions localText = textMissions.mText[oldMision1.num];
			Challenge1Line1.text = localText.line1;
			Challenge1Line2.text = localText.line2;
			challenge1Line1CKF.text = localText.line1;
			challenge1Line2CKF.text = localText.line2;
			if (oldMision1.numCompletado >= 1)
			{
				Challenge1Line3.text = "you have " + oldMision1.numCompletado.ToString();
				challenge1Line3CKF.text = oldMision1.numCompletado.ToString();
			}
			if (oldMision1.dificult == 1)
			{
				challenge1Mat.material = mat1;
			}
			if (oldMision1.dificult == 2)
			{
				challenge1Mat.material = mat2;
			}
			if (oldMision1.dificult == 3)
			{
				challenge1Mat.material = mat3;
			}
			if (oldMision1.dificult == 4)
			{
				challenge1Mat.material = mat4;
			}
			if (oldMision1.dificult == 5)
			{
				challenge1Mat.material = mat5;
			}
			localText = textMissions.mText[oldMision2.num];
			Challenge2Line1.text = localText.line1;
			Challenge2Line2.text = localText.line2;
			challenge2Line1CKF.text = localText.line1;
			challenge2Line2CKF.text = localText.line2;
			if (oldMision2.numCompletado >= 1)
			{
				Challenge2Line3.text = "you have " + oldMision2.numCompletado.ToString();
				challenge2Line3CKF.text = oldMision2.numCompletado.ToString();
			}
			if (oldMision2.dificult == 1)
			{
				challenge2Mat.material = mat1;
			}
			if (oldMision2.dificult == 2)
			{
				challenge2Mat.material = mat2;
			}
			if (oldMision2.dificult == 3)
			{
				challenge2Mat.material = mat3;
			}
			if (oldMision2.dificult == 4)
			{
				challenge2Mat.material = mat4;
			}
			if (oldMision2.dificult == 5)
			{
				challenge2Mat.material = mat5;
			}
			localText = textMissions.mText[oldMision3.num];
			Challenge3Line1.text = localText.line1;
			Challenge3Line2.text = localText.line2;
			challenge3Line1CKF.text = localText.line1;
			challenge3Line2CKF.text = localText.line2;
			if (oldMision3.numCompletado >= 1)
			{
				Challenge3Line3.text = "you have " + oldMision3.numCompletado.ToString();
				challenge3Line3CKF.text = oldMision3.numCompletado.ToString();
			}
			if (oldMision3.dificult == 1)
			{
				challenge3Mat.material = mat1;
			}
			if (oldMision3.dificult == 2)
			{
				challenge3Mat.material = mat2;
			}
			if (oldMision3.dificult == 3)
			{
				challenge3Mat.material = mat3;
			}
			if (oldMision3.dificult == 4)
			{
				challenge3Mat.material = mat4;
			}
			if (oldMision3.dificult == 5)
			{
				challenge3Mat.material = mat5;
			}
			// Waits for the window's own animation to finish before turning off the gameplay
			// camera and revealing the record badge.
			while (anim.isPlaying)
			{
				yield return null;
			}
			playCamera.enabled = false;
			if (newRecord)
			{
				highScore.SetActiveRecursively(true);
			}
			// For each slot whose active mission changed during the run, the code marks the slot
			// done, fills the NEW widget, shows the reward and adds the coins. Each slot takes
			// about 3 seconds, and slot 1 waits one more second.
			int plusCoins = 0;
			if (oldMision1.num != globalScoreUNL.activeM1.num)
			{
				Challenge1Did.enabled = true;
				yield return new WaitForSeconds(0.5f);
				newMision1 = globalScoreUNL.activeM1;
				if (newMision1 != null)
				{
					localText = textMissions.mText[newMision1.num];
					Challenge1NewLine1.text = localText.line1;
					Challenge1NewLine2.text = localText.line2;
					challenge1Line1CKFNew.text = localText.line1;
					challenge1Line2CKFNew.text = localText.line2;
					if (newMision1.dificult == 1)
					{
						challenge1NewMat.material = mat1;
					}
					if (newMision1.dificult == 2)
					{
						challenge1NewMat.material = mat2;
					}
					if (newMision1.dificult == 3)
					{
						challenge1NewMat.material = mat3;
					}
					if (newMision1.dificult == 4)
					{
						challenge1NewMat.material = mat4;
					}
					if (newMision1.dificult == 5)
					{
						challenge1NewMat.material = mat5;
					}
				}
				// Keeps one premio object visible and sets the coins by the completed mission's
				// difficulty: 1 gives 50, 2 gives 75, 3 gives 180, 4 gives 400 and 5 gives 1000.
				// For example, difficulty 3 with mult 1 adds 180. Any other difficulty adds 0 and
				// hides no premio.
				misionComplete.SetActiveRecursively(true);
				plusCoins = 0;
				if (oldMision1.dificult == 1)
				{
					premio2.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 50;
				}
				else if (oldMision1.dificult == 2)
				{
					premio1.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 75;
				}
				else if (oldMision1.dificult == 3)
				{
					premio2.SetActiveRecursively(false);
					premio1.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 180;
				}
				else if (oldMision1.dificult == 4)
				{
					premio2.SetActiveRecursively(false);
					premio1.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 400;
				}
				else if (oldMision1.dificult == 5)
				{
					premio2.SetActiveRecursively(false);
					premio1.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					plusCoins = 1000;
				}
				// Plays the sound after 0.8 s, shows particles for 0.7 s unless the quality level
				// is Fastest, and waits 1 s more. The coins are added only after that, so the
				// total shown by Update jumps at that moment.
				yield return new WaitForSeconds(0.8f);
				bigRegardS.Play();
				if (QualitySettings.currentLevel != QualityLevel.Fastest)
				{
					particle.enabled = true;
				}
				yield return new WaitForSeconds(0.7f);
				if (QualitySettings.currentLevel != QualityLevel.Fastest)
				{
					particle.enabled = false;
				}
				yield return new WaitForSeconds(1f);
				globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + plusCoins * mult);
				misionComplete.SetActiveRecursively(false);
				// The reveal animation for the new mission plays only when its num is below 50.
				if (globalScoreUNL.activeM1.num < 50)
				{
					Challenge1Anim.Play();
				}
				yield return new WaitForSeconds(1);
			}
			if (oldMision2.num != globalScoreUNL.activeM2.num)
			{
				Challenge2Did.enabled = true;
				yield return new WaitForSeconds(0.5f);
				newMision2 = globalScoreUNL.activeM2;
				if (newMision2 != null)
				{
					localText = textMissions.mText[newMision2.num];
					Challenge2NewLine1.text = localText.line1;
					Challenge2NewLine2.text = localText.line2;
					challenge2Line1CKFNew.text = localText.line1;
					challenge2Line2CKFNew.text = localText.line2;
					if (newMision2.dificult == 1)
					{
						challenge2NewMat.material = mat1;
					}
					if (newMision2.dificult == 2)
					{
						challenge2NewMat.material = mat2;
					}
					if (newMision2.dificult == 3)
					{
						challenge2NewMat.material = mat3;
					}
					if (newMision2.dificult == 4)
					{
						challenge2NewMat.material = mat4;
					}
					if (newMision2.dificult == 5)
					{
						challenge2NewMat.material = mat5;
					}
				}
				misionComplete.SetActiveRecursively(true);
				plusCoins = 0;
				if (oldMision2.dificult == 1)
				{
					premio2.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 50;
				}
				else if (oldMision2.dificult == 2)
				{
					premio1.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 75;
				}
				else if (oldMision2.dificult == 3)
				{
					premio2.SetActiveRecursively(false);
					premio1.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 180;
				}
				else if (oldMision2.dificult == 4)
				{
					premio2.SetActiveRecursively(false);
					premio1.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 400;
				}
				else if (oldMision2.dificult == 5)
				{
					premio2.SetActiveRecursively(false);
					premio1.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					plusCoins = 1000;
				}
				yield return new WaitForSeconds(0.8f);
				bigRegardS.Play();
				if (QualitySettings.currentLevel != QualityLevel.Fastest)
				{
					particle.enabled = true;
				}
				yield return new WaitForSeconds(0.7f);
				if (QualitySettings.currentLevel != QualityLevel.Fastest)
				{
					particle.enabled = false;
				}
				yield return new WaitForSeconds(1f);
				globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + plusCoins * mult);
				misionComplete.SetActiveRecursively(false);
				if (globalScoreUNL.activeM2.num < 50)
				{
					Challenge2Anim.Play();
				}
			}
			if (oldMision3.num != globalScoreUNL.activeM3.num)
			{
				Challenge3Did.enabled = true;
				yield return new WaitForSeconds(0.5f);
				newMision3 = globalScoreUNL.activeM3;
				if (newMision3 != null)
				{
					localText = textMissions.mText[newMision3.num];
					Challenge3NewLine1.text = localText.line1;
					Challenge3NewLine2.text = localText.line2;
					challenge3Line1CKFNew.text = localText.line1;
					challenge3Line2CKFNew.text = localText.line2;
					if (newMision3.dificult == 1)
					{
						challenge3NewMat.material = mat1;
					}
					if (newMision3.dificult == 2)
					{
						challenge3NewMat.material = mat2;
					}
					if (newMision3.dificult == 3)
					{
						challenge3NewMat.material = mat3;
					}
					if (newMision3.dificult == 4)
					{
						challenge3NewMat.material = mat4;
					}
					if (newMision3.dificult == 5)
					{
						challenge3NewMat.material = mat5;
					}
				}
				misionComplete.SetActiveRecursively(true);
				plusCoins = 0;
				if (oldMision3.dificult == 1)
				{
					premio2.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 50;
				}
				else if (oldMision3.dificult == 2)
				{
					premio1.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 75;
				}
				else if (oldMision3.dificult == 3)
				{
					premio2.SetActiveRecursively(false);
					premio1.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 180;
				}
				else if (oldMision3.dificult == 4)
				{
					premio2.SetActiveRecursively(false);
					premio1.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio5.SetActiveRecursively(false);
					plusCoins = 400;
				}
				else if (oldMision3.dificult == 5)
				{
					premio2.SetActiveRecursively(false);
					premio1.SetActiveRecursively(false);
					premio3.SetActiveRecursively(false);
					premio4.SetActiveRecursively(false);
					plusCoins = 1000;
				}
				yield return new WaitForSeconds(0.8f);
				bigRegardS.Play();
				if (QualitySettings.currentLevel != QualityLevel.Fastest)
				{
					particle.enabled = true;
				}
				yield return new WaitForSeconds(0.7f);
				if (QualitySettings.currentLevel != QualityLevel.Fastest)
				{
					particle.enabled = false;
				}
				yield return new WaitForSeconds(1f);
				globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + plusCoins * mult);
				misionComplete.SetActiveRecursively(false);
				if (globalScoreUNL.activeM3.num < 50)
				{
					Challenge3Anim.Play();
				}
			}
			// Saves once, after all three slots have paid out, so that banked coins, records and
			// rewards are stored together. dieWin stays true until a button clears it.
			globalScoreUNL.writeToDisk();
			globalScoreUNL.dieWin = true;
		}
		// Second wait on the window animation. It also covers the case where isGlobalMode was
		// false and the wait above never ran.
		while (anim.isPlaying)
		{
			yield return null;
		}
		if (foxRunner.isNavidad)
		{
			// Top-up for the tutorial. For example, 150 coins with firstTime 3 becomes 352, which
			// then passes the greater-than-200 test below when numTurboPU is 0.
			if (globalScoreUNL.totalCoins < 200 && globalScoreUNL.firstTime > 2)
			{
				globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + 202);
			}
			// First tutorial chain: disables every button collider except the store, shows
			// dialog01 and dialog02 in turn, then leaves the arrow shown with tutoState 1. A store
			// tap in the input loop ends this step.
			if (globalScoreUNL.numTurboPU == 0 && globalScoreUNL.totalCoins > 200)
			{
				runButtonCollider.enabled = false;
				menuButtonCollider.enabled = false;
				gameCenterCollider.enabled = false;
				facebookCollider.enabled = false;
				twitterCollider.enabled = false;
				// Sets the clip speed to 1 / timeScale, so at timeScale 0.5 it plays at speed 2.
				dialog01.SetActiveRecursively(true);
				((Animation)dialog01.transform.GetChild(0).GetComponent(typeof(Animation)))["dialogAparece"].speed = 1 / Time.timeScale;
				((Animation)dialog01.transform.GetChild(0).GetComponent(typeof(Animation))).Play();
				mTime = 0f;
				anyKey = false;
				// A short delay keeps the press that closed the previous screen from dismissing
				// the dialog. After it, the loop waits for the next press that Input.anyKeyDown
				// reports.
				yield return new WaitForSeconds(0.5f * Time.timeScale);
				while (!anyKey)
				{
					mTime += Time.deltaTime;
					anyKey = Input.anyKeyDown;
					yield return null;
				}
				dialog01.SetActiveRecursively(false);
				yield return new WaitForSeconds(0.5f);
				dialog02.SetActiveRecursively(true);
				((Animation)dialog02.transform.GetChild(0).GetComponent(typeof(Animation)))["dialogAparece"].speed = 1 / Time.timeScale;
				((Animation)dialog02.transform.GetChild(0).GetComponent(typeof(Animation))).Play();
				mTime = 0f;
				anyKey = false;
				yield return new WaitForSeconds(0.5f * Time.timeScale);
				while (!anyKey)
				{
					mTime += Time.deltaTime;
					anyKey = Input.anyKeyDown;
					yield return null;
				}
				dialog02.SetActiveRecursively(false);
				arrow01.SetActiveRecursively(true);
				tutoState = 1;
			}
			else if (globalScoreUNL.tutoMalo03 == 0 && globalScoreUNL.totalCoins > 500)
			{
				dialog03.SetActiveRecursively(true);
				((Animation)dialog03.transform.GetChild(0).GetComponent(typeof(Animation)))["dialogAparece"].speed = 1 / Time.timeScale;
				((Animation)dialog03.transform.GetChild(0).GetComponent(typeof(Animation))).Play();
				mTime = 0f;
				anyKey = false;
				yield return new WaitForSeconds(0.5f * Time.timeScale);
				while (!anyKey)
				{
					mTime += Time.deltaTime;
					anyKey = Input.anyKeyDown;
					yield return null;
				}
				dialog03.SetActiveRecursively(false);
			}
			else if (globalScoreUNL.tutoMalo04 == 0 && globalScoreUNL.numTurboPU >= 1 && globalScoreUNL.shoudlFreeTuto)
			{
				// Sets the flag before showing dialogs 04 to 06, so this chain runs only once.
				globalScoreUNL.tutoMalo04 = 1;
				dialog04.SetActiveRecursively(true);
				((Animation)dialog04.transform.GetChild(0).GetComponent(typeof(Animation)))["dialogAparece"].speed = 1 / Time.timeScale;
				((Animation)dialog04.transform.GetChild(0).GetComponent(typeof(Animation))).Play();
				mTime = 0f;
				anyKey = false;
				yield return new WaitForSeconds(0.5f * Time.timeScale);
				while (!anyKey)
				{
					mTime += Time.deltaTime;
					anyKey = Input.anyKeyDown;
					yield return null;
				}
				dialog04.SetActiveRecursively(false);
				yield return new WaitForSeconds(0.5f);
				dialog05.SetActiveRecursively(true);
				((Animation)dialog05.transform.GetChild(0).GetComponent(typeof(Animation)))["dialogAparece"].speed = 1 / Time.timeScale;
				((Animation)dialog05.transform.GetChild(0).GetComponent(typeof(Animation))).Play();
				mTime = 0f;
				anyKey = false;
				yield return new WaitForSeconds(0.5f * Time.timeScale);
				while (!anyKey)
				{
					mTime += Time.deltaTime;
					anyKey = Input.anyKeyDown;
					yield return null;
				}
				dialog05.SetActiveRecursively(false);
				yield return new WaitForSeconds(0.5f);
				dialog06.SetActiveRecursively(true);
				((Animation)dialog06.transform.GetChild(0).GetComponent(typeof(Animation)))["dialogAparece"].speed = 1 / Time.timeScale;
				((Animation)dialog06.transform.GetChild(0).GetComponent(typeof(Animation))).Play();
				mTime = 0f;
				anyKey = false;
				yield return new WaitForSeconds(0.5f * Time.timeScale);
				while (!anyKey)
				{
					mTime += Time.deltaTime;
					anyKey = Input.anyKeyDown;
					yield return null;
				}
				dialog06.SetActiveRecursively(false);
			}
		}
		// The input loop starts only after all rewards and dialogs are finished, then isDie is
		// raised.
		if (isMobile)
		{
			StartCoroutine(mUpdate());
		}
		else
		{
			StartCoroutine(mUpdateMouse());
		}
		isDie = true;
	}

	/// <summary>
	/// Touch input loop. It runs until a run tap ends it and skips input while focus is nonzero or
	/// while cam2d is off, which is the case when the store camera has taken over.
	/// </summary>
	public virtual IEnumerator mUpdate()
	{
		bool on = true;
		bool runButton = false;
		bool menuButton = false;
		while (on)
		{
			while (focus != 0)
			{
				yield return null;
			}
			while (!cam2d.enabled)
			{
				yield return null;
			}
			// Share, menu and store act when a touch begins. Run acts only when a touch ends over
			// its collider.
			int i = 0;
			while (i < Input.touchCount)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began)
				{
					Ray ray = cam2d.ScreenPointToRay(Input.GetTouch(i).position);
					RaycastHit hit = default(RaycastHit);
					if (runButtonCollider.Raycast(ray, out hit, 100f))
					{
						runButton = true;
					}
					else
					{
						runButton = false;
					}
					// Removes the ad banner before starting the share coroutine, which then runs
					// beside this loop.
					if (twitterCollider.Raycast(ray, out hit, 100f))
					{
						clickSound.Play();
						AdWhirlAndroidBinding.destroyBanner();
						StartCoroutine(shareTwitter());
					}
					if (facebookCollider.Raycast(ray, out hit, 100f))
					{
						UnityEngine.Debug.Log("estoy en facebook Collider");
						clickSound.Play();
						AdWhirlAndroidBinding.destroyBanner();
						StartCoroutine(shareFacebook());
					}
					// Waits for the click sound to finish before loading, because the scene load
					// would cut it off. dieWin is cleared first so the score object no longer
					// reports this screen.
					if (menuButtonCollider.Raycast(ray, out hit, 100f))
					{
						Time.timeScale = 1f;
						clickSound.Play();
						while (clickSound.isPlaying)
						{
							yield return null;
						}
						AdWhirlAndroidBinding.destroyBanner();
						globalScoreUNL.dieWin = false;
						Application.LoadLevelAsync("selectMundoUNL");
					}
					if (storeButtonCollider.Raycast(ray, out hit, 100f))
					{
						// In the isNavidad tutorial, a store tap ends step 1: it hides the arrow,
						// enables the other buttons again and records tutoStore.
						if (foxRunner.isNavidad && tutoState == 1)
						{
							arrow01.SetActiveRecursively(false);
							tutoState = 2;
							runButtonCollider.enabled = true;
							menuButtonCollider.enabled = true;
							gameCenterCollider.enabled = true;
							facebookCollider.enabled = true;
							twitterCollider.enabled = true;
							globalScoreUNL.tutoStore = 1;
						}
						// Waits two frames, then swaps to the store camera. Disabling cam2d pauses
						// this loop at the cam2d wait until the store turns cam2d back on. When
						// isInApp is 0, the banner is removed after 2 seconds.
						if (isStoreAvalible)
						{
							yield return null;
							yield return null;
							storeCam.enabled = true;
							cam2d.enabled = false;
							clickSound.Play();
							if (globalScoreUNL.isInApp == 0)
							{
								yield return new WaitForSeconds(2);
								AdWhirlAndroidBinding.destroyBanner();
							}
							AdWhirlAndroidBinding.destroyBanner();
						}
						// Without a tagged store camera, the code instantiates the Main Camera
						// resource and waits eight frames before swapping. It expects that prefab
						// to contain an object tagged storeCam, because otherwise FindWithTag
						// returns null and GetComponent throws.
						if (GameObject.FindWithTag("storeCam"))
						{
							yield return null;
							yield return null;
							storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
							yield return null;
							yield return null;
							storeCam.enabled = true;
							cam2d.enabled = false;
							clickSound.Play();
							if (globalScoreUNL.isInApp == 0)
							{
								yield return new WaitForSeconds(2);
								AdWhirlAndroidBinding.destroyBanner();
							}
							AdWhirlAndroidBinding.destroyBanner();
						}
						else
						{
							clickSound.Play();
							loading.transform.renderer.enabled = true;
							loading["zapatilla_conductor"].speed = 1000000;
							loading.Play("zapatilla_conductor");
							UnityEngine.Object.Instantiate(Resources.Load("Main Camera"));
							storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
							yield return null;
							yield return null;
							yield return null;
							yield return null;
							yield return null;
							yield return null;
							yield return null;
							yield return null;
							storeCam.enabled = true;
							cam2d.enabled = false;
							storeCam = null;
							loading.transform.renderer.enabled = false;
							if (globalScoreUNL.isInApp == 0)
							{
								yield return new WaitForSeconds(2);
								AdWhirlAndroidBinding.destroyBanner();
							}
							AdWhirlAndroidBinding.destroyBanner();
						}
					}
				}
				// Setting on to false ends the outer loop. The level reload itself starts after
				// the click sound finishes.
				if (touch.phase == TouchPhase.Ended)
				{
					Ray ray2 = cam2d.ScreenPointToRay(Input.GetTouch(i).position);
					RaycastHit hit2 = default(RaycastHit);
					if (runButtonCollider.Raycast(ray2, out hit2, 100f))
					{
						on = false;
						Time.timeScale = 1f;
						clickSound.Play();
						while (clickSound.isPlaying)
						{
							yield return null;
						}
						if (globalScoreUNL.isInApp == 0)
						{
							AdWhirlAndroidBinding.destroyBanner();
						}
						globalScoreUNL.dieWin = false;
						Application.LoadLevel("resetUnlMode");
					}
				}
				i = checked(i + 1);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Mouse version of the input loop. Facebook acts on button press, while run, menu and store
	/// act on release. There is no Twitter button here.
	/// </summary>
	public virtual IEnumerator mUpdateMouse()
	{
		Ray ray = default(Ray);
		bool on = true;
		bool runButton = false;
		while (on)
		{
			while (focus != 0)
			{
				yield return null;
			}
			while (!cam2d.enabled)
			{
				yield return null;
			}
			if (Input.GetMouseButtonDown(0))
			{
				ray = cam2d.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = default(RaycastHit);
				if (runButtonCollider.Raycast(ray, out hit, 100f))
				{
					runButton = true;
				}
				else
				{
					runButton = false;
				}
				if (facebookCollider.Raycast(ray, out hit, 100f))
				{
					UnityEngine.Debug.Log("estoy en facebook Collider");
					clickSound.Play();
					StartCoroutine(shareFacebook());
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				Ray ray2 = cam2d.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit2 = default(RaycastHit);
				if (runButtonCollider.Raycast(ray2, out hit2, 100f))
				{
					on = false;
					Time.timeScale = 1f;
					clickSound.Play();
					while (clickSound.isPlaying)
					{
						yield return null;
					}
					if (globalScoreUNL.isInApp == 0)
					{
						AdWhirlAndroidBinding.destroyBanner();
					}
					globalScoreUNL.dieWin = false;
					Application.LoadLevel("resetUnlMode");
				}
				if (menuButtonCollider.Raycast(ray2, out hit2, 100f))
				{
					Time.timeScale = 1f;
					clickSound.Play();
					while (clickSound.isPlaying)
					{
						yield return null;
					}
					if (globalScoreUNL.isInApp == 0)
					{
						AdWhirlAndroidBinding.destroyBanner();
					}
					globalScoreUNL.dieWin = false;
					Application.LoadLevelAsync("selectMundoUNL");
				}
				// Same store flow as the touch loop, with the same tutorial step and camera swap,
				// plus ten frames of waiting when the store camera has to be instantiated.
				if (storeButtonCollider.Raycast(ray2, out hit2, 100f))
				{
					if (foxRunner.isNavidad && tutoState == 1)
					{
						arrow01.SetActiveRecursively(false);
						tutoState = 2;
						runButtonCollider.enabled = true;
						menuButtonCollider.enabled = true;
						gameCenterCollider.enabled = true;
						facebookCollider.enabled = true;
						twitterCollider.enabled = true;
						globalScoreUNL.tutoStore = 1;
					}
					if (isStoreAvalible)
					{
						yield return null;
						yield return null;
						storeCam.enabled = true;
						cam2d.enabled = false;
						clickSound.Play();
						if (globalScoreUNL.isInApp == 0)
						{
							yield return new WaitForSeconds(2);
							AdWhirlAndroidBinding.destroyBanner();
						}
					}
					if (GameObject.FindWithTag("storeCam"))
					{
						yield return null;
						yield return null;
						storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
						yield return null;
						yield return null;
						storeCam.enabled = true;
						cam2d.enabled = false;
						clickSound.Play();
						if (globalScoreUNL.isInApp == 0)
						{
							yield return new WaitForSeconds(2);
							AdWhirlAndroidBinding.destroyBanner();
						}
						AdWhirlAndroidBinding.destroyBanner();
					}
					else
					{
						clickSound.Play();
						loading.transform.renderer.enabled = true;
						loading["zapatilla_conductor"].speed = 1000000;
						loading.Play("zapatilla_conductor");
						UnityEngine.Object.Instantiate(Resources.Load("Main Camera"));
						storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						storeCam.enabled = true;
						cam2d.enabled = false;
						clickSound.Play();
						storeCam = null;
						loading.transform.renderer.enabled = false;
					}
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Refreshes the total every frame so that mid-screen rewards show right away. It pads to five
	/// digits, so 42 becomes "00042" and 123456 stays as it is.
	/// </summary>
	public virtual void Update()
	{
		if (isGlobalMode)
		{
			string mText = globalScoreUNL.totalCoins.ToString();
			if (mText.Length == 1)
			{
				mText = "0000" + mText;
			}
			if (mText.Length == 2)
			{
				mText = "000" + mText;
			}
			if (mText.Length == 3)
			{
				mText = "00" + mText;
			}
			if (mText.Length == 4)
			{
				mText = "0" + mText;
			}
			coinsTotal.text = mText;
		}
	}

	/// <summary>
	/// Shows the loading indicator and builds a message for worlds 1 to 4. Any other world, or
	/// isGlobalMode false, leaves the text empty.
	/// </summary>
	public virtual IEnumerator shareFacebook()
	{
		clickSound.Play();
		loading.transform.renderer.enabled = true;
		loading["zapatilla_conductor"].speed = 1;
		loading.Play("zapatilla_conductor");
		string mText = string.Empty;
		if (isGlobalMode && globalScoreUNL.mundoToLoad == 1)
		{
			mText = "I just scored " + distance + " meters running on the Forest. Can you beat it? Try it!!! @ZallaNia S.C.";
		}
		if (isGlobalMode && globalScoreUNL.mundoToLoad == 2)
		{
			mText = "I just scored " + distance + " meters running on the City. Can you beat it? Try it!!!  @ZallaNia S.C.";
		}
		if (isGlobalMode && globalScoreUNL.mundoToLoad == 3)
		{
			mText = "I just scored " + distance + " meters running on the Route. Can you beat it? Try it!!!  @ZallaNia S.C.";
		}
		if (isGlobalMode && globalScoreUNL.mundoToLoad == 4)
		{
			mText = "I just scored " + distance + " meters running on the Snow. Can you beat it? Try it!!!  @ZallaNia S.C.";
		}
		// Without a valid session, the code logs in and waits for a callback to set faceRequest,
		// waits 2 more seconds, then runs reauthorization the same way. It stops with the
		// indicator hidden when either step fails.
		if (!FacebookAndroid.isSessionValid())
		{
			UnityEngine.Debug.Log("startFaceLogin");
			faceRequest = false;
			FacebookAndroid.faceLogin();
			while (!faceRequest)
			{
				yield return null;
			}
			yield return new WaitForSeconds(2);
			if (!facebookLoginReady)
			{
				loading.transform.renderer.enabled = false;
				UnityEngine.Debug.Log("facebookLoginNO");
				yield break;
			}
			UnityEngine.Debug.Log(" END startFaceLogin");
			UnityEngine.Debug.Log("startREAuthLogin");
			faceRequest2 = false;
			FacebookAndroid.faceReLogin();
			while (!faceRequest2)
			{
				yield return null;
			}
			if (!facebookReauthReady)
			{
				loading.transform.renderer.enabled = false;
				UnityEngine.Debug.Log("facebookReAuthNO");
				yield break;
			}
			UnityEngine.Debug.Log("start FaceREauth end");
			yield return new WaitForSeconds(2);
		}
		// Posts with postFacebookCompletion as the callback. The reward is paid there, not here.
		if (FacebookAndroid.isSessionValid())
		{
			Facebook.instance.postMessageWithLinkAndLinkToImage(mText, "http://play.google.com/store/apps/details?id=com.melvifen.abyescape.android", "Aby Escape", "http://images.example/Facebook_Wall_icon.png", "Aby Escape", new Action<string, object>(postFacebookCompletion));
		}
		// Hides the indicator as soon as the post has been requested, without waiting for its
		// result.
		loading.transform.renderer.enabled = false;
	}

	/// <summary>
	/// A null error means success: the first success on this screen adds 200 coins and plays
	/// bigRegardS. faceRequest is raised in every case.
	/// </summary>
	public virtual void postFacebookCompletion(string error, object result)
	{
		if (error != null)
		{
			UnityEngine.Debug.Log(error);
		}
		else
		{
			UnityEngine.Debug.Log("ok postMessage");
			if (!onceFacebook)
			{
				globalScoreUNL.totalCoins = checked(globalScoreUNL.totalCoins + 200);
				onceFacebook = true;
				UnityEngine.Debug.Log("facebook reward");
				bigRegardS.Play();
			}
		}
		faceRequest = true;
	}

	/// <summary>
	/// The two frame waits let the loading indicator render before the screen is captured below.
	/// </summary>
	public virtual IEnumerator shareTwitter()
	{
		loading.transform.renderer.enabled = true;
		loading["zapatilla_conductor"].speed = 1000000;
		loading.Play("zapatilla_conductor");
		clickSound.Play();
		yield return null;
		yield return null;
		string mTwitterText = string.Empty;
		if (isGlobalMode && globalScoreUNL.mundoToLoad == 1)
		{
			mTwitterText = "I just scored " + distance + " meters in #AbyEscape #Android running on the Forest. Can you beat it? Try it!!! " + "https://play.google.com/store/apps/details?id=com.melvifen.abyescape.android";
		}
		if (isGlobalMode && globalScoreUNL.mundoToLoad == 2)
		{
			mTwitterText = "I just scored " + distance + " meters in #AbyEscape #Android running on the City. Can you beat it? Try it!!! " + "https://play.google.com/store/apps/details?id=com.melvifen.abyescape.android";
		}
		if (isGlobalMode && globalScoreUNL.mundoToLoad == 3)
		{
			mTwitterText = "I just scored " + distance + " meters in #AbyEscape #Android running on the Route. Can you beat it? Try it!!! " + "https://play.google.com/store/apps/details?id=com.melvifen.abyescape.android";
		}
		if (isGlobalMode && globalScoreUNL.mundoToLoad == 4)
		{
			mTwitterText = "I just scored " + distance + " meters in #AbyEscape #Android running on the Snow. Can you beat it? Try it!!! " + "https://play.google.com/store/apps/details?id=com.melvifen.abyescape.android";
		}
		// Copies the whole screen into a texture of the same size and encodes it as PNG.
		Texture2D tex = new Texture2D(Screen.width, Screen.height);
		tex.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
		tex.Apply();
		byte[] bytes = tex.EncodeToPNG();
		// If not logged in, the code shows the login dialog and waits until a Twitter callback
		// sets twitterRequest. It posts only if the login then holds, and the reward arrives later
		// through requestSucceededEvent.
		if (!TwitterAndroid.isLoggedIn())
		{
			UnityEngine.Debug.Log("Loggin...");
			twitterRequest = false;
			TwitterAndroid.showLoginDialog();
			UnityEngine.Debug.Log("Waiting for Loggin...");
			while (!twitterRequest)
			{
				yield return null;
			}
			UnityEngine.Debug.Log("Loggin did...");
		}
		if (TwitterAndroid.isLoggedIn())
		{
			TwitterAndroid.postUpdate(mTwitterText);
		}
		loading.transform.renderer.enabled = false;
		loading.transform.renderer.enabled = false;
		UnityEngine.Debug.Log("twitter_end");
	}
}
