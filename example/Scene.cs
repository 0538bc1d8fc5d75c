/*
 * Builds in memory every object the game's scripts look up: the runner, cameras, the generator
 * with three track children and the mission texts, the score holder, the game-over window with its
 * buttons, dialogs, challenge slots and TextMesh lines, the fonts and a camera prefab as
 * resources, and optionally a store with two tabs, their lists and six purchase buttons. It then
 * acts as the player: frame advances the host and logs which watched dialogs and prizes came up,
 * runnerDies sets up a run and plays the game-over to its end, and click sends a press and a
 * release at a button's position. The scripts find objects by their tags and names (storeCam,
 * ScoreGlobalUNL, activeP), so these must stay as they are.
 */
using System.Collections.Generic;
using UnityEngine;

// THE GAME SCENE AS UNITY WOULD LOAD IT: THE GAME-OVER WINDOW, THE RUN'S OBJECTS, THE STORE; AND THE PLAYER ON IT
public class Scene
{
	public DieWindow die;
	public scoreGlobalUNL score;
	public FoxfRunnerUnl fox;
	public CameraRunnerUnl railCam;
	public coinsCount plusPunt;
	public RandomLevel02 generator;
	public Camera guiCam, storeCam;
	/// <summary>
	/// lines[slot, line] holds the three UILabel lines of each challenge slot; newLines holds two
	/// lines per slot for the mission that replaces a completed one.
	/// </summary>
	public UILabel[,] lines = new UILabel[3, 3];
	public UILabel[,] newLines = new UILabel[3, 2];
	/// <summary>
	/// Per slot, slotMat is the challenge's renderer, doneMark the SCORE_CHAL_DONE renderer whose
	/// enabled flag Program reads as done, and newMat the new challenge's renderer.
	/// </summary>
	public Renderer[] slotMat = new Renderer[3], doneMark = new Renderer[3], newMat = new Renderer[3];
	public Animation[] newAnim = new Animation[3];
	/// <summary>
	/// ckf[slot, 0..2] are the TextMesh versions of lines and ckf[slot, 3..4] of newLines;
	/// dieWindow also passes each one to the matching DieWindow field.
	/// </summary>
	public TextMesh[,] ckf = new TextMesh[3, 5];
	public BPestana[] tabs = new BPestana[2];
	public activeP active;
	public guiScrollList scroll;
	public GetProduct storeListener;
	public ButtonPU[] buy = new ButtonPU[6];
	public AudioSource[] buySound = new AudioSource[6];
	public GameObject loading, failMenu;
	public Renderer textPrice, buttonR, okeyR;
	/// <summary>
	/// Every clickable collider by name: the six game-over buttons and, with the store, tab1, tab2
	/// and buy1 to buy6.
	/// </summary>
	public Dictionary<string, Collider> buttons = new Dictionary<string, Collider>();
	// DIALOGS AND PRIZES AS THEY WERE SHOWN, IN ORDER
	public List<string> shown = new List<string>();
	/// <summary>
	/// watched holds the objects whose appearance frame logs; showing holds those that were active
	/// at the last check, so a name is logged once per appearance.
	/// </summary>
	List<GameObject> watched = new List<GameObject>();
	HashSet<GameObject> showing = new HashSet<GameObject>();

	public Scene(bool withStore)
	{
		// Clears the host's object list and static state first, so objects of an earlier Scene
		// cannot be found by tag or name.
		Host.reset();
		fox = add<FoxfRunnerUnl>(make("FoxNode", null, 0, 0));
		// The scripts find these objects with FindWithTag, so an object without its tag is not
		// found.
		add<Camera>(make("GameCamera", null, 0, 0)).gameObject.tag = "gameCam";
		guiCam = add<Camera>(make("GUICamera", null, 0, 0));
		guiCam.gameObject.tag = "GUICam";
		add<AudioSource>(make("ClickSound", null, 0, 0)).gameObject.tag = "clickSound";
		railCam = add<CameraRunnerUnl>(make("RailCam", null, 0, 0));
		railCam.gameObject.tag = "RailCam";
		plusPunt = add<coinsCount>(make("PlusPunt", null, 0, 0));
		plusPunt.gameObject.tag = "PlusPunt";
		GameObject gen = make("Generator", null, 0, 0);
		gen.tag = "generator";
		generator = add<RandomLevel02>(gen);
		add<ColocaPowerUP>(gen);
		// These three children give RandomLevel02.destroyTracks something to remove.
		for (int i = 0; i < 3; i++) make("Track" + i, gen.transform, 0, 0);
		MissionsTexts texts = add<MissionsTexts>(gen);
		// Six texts, indexed by mission num; nums 0 to 5 are the only ones the constructor and
		// runnerDies assign.
		texts.mText = new localizeMissions[6];
		string[] mText = { "Run 500 meters", "Take 100 coins", "Jump 20 times", "Run 2000 meters", "Use a turbo", "Take 1000 coins" };
		for (int i = 0; i < 6; i++) texts.mText[i] = new localizeMissions { line1 = mText[i], line2 = "in one race" };

		score = add<scoreGlobalUNL>(make("ScoreGlobal", null, 0, 0));
		score.gameObject.tag = "ScoreGlobalUNL";
		score.firstTime = 3;
		score.shoudlFreeTuto = true;
		score.androidINAP = true;
		// The slots start with missions 0, 1 and 2, completed 0, 1 and 2 times, with difficulty 1
		// to 3.
		score.activeM1 = new genericMision { num = 0, numCompletado = 0, dificult = 1 };
		score.activeM2 = new genericMision { num = 1, numCompletado = 1, dificult = 2 };
		score.activeM3 = new genericMision { num = 2, numCompletado = 2, dificult = 3 };

		dieWindow();
		// Each font is registered under its own name for Resources.Load; Program prints the font a
		// TextMesh slot ends up with.
		foreach (string font in new string[] { "CustomChino", "CustomJapo", "CustomKorean", "CustomRuso" }) Host.resource(font, new Font { name = font });
		// A second object tagged storeCam, kept only as a resource: Host.resource takes it out of
		// the scene list, so FindWithTag does not find it until it is instantiated.
		GameObject prefab = make("Main Camera", null, 0, 0);
		prefab.tag = "storeCam";
		add<Camera>(prefab).enabled = false;
		Host.resource("Main Camera", prefab);
		// Without the store, storeCam, scroll and the buy buttons stay null and buttons holds only
		// the game-over names.
		if (withStore) store();
	}

	void dieWindow()
	{
		GameObject win = make("DieWindow", null, 0, 0);
		die = add<DieWindow>(win);
		add<Animation>(win).length = 0.5f;
		Transform t = win.transform;
		die.coinsTrans = make("Coins", t, 0, 0).transform;
		die.distText = add<UILabel>(make("Distance", t, 0, 0));
		die.coinsText = add<UILabel>(make("RunCoins", t, 0, 0));
		die.coinsTotal = add<UILabel>(make("TotalCoins", t, 0, 0));
		string[] names = { "run", "menu", "store", "gameCenter", "facebook", "twitter" };
		for (int i = 0; i < names.Length; i++)
		{
			// The buttons sit 100 units apart, from x 100 to 600 at y 50, each 80 by 40, so the
			// boxes don't overlap and a click at a centre hits only that button; the window is at
			// the origin, so these local positions are also world positions.
			buttons[names[i]] = add<Collider>(make(names[i], t, 100 + 100 * i, 50));
			buttons[names[i]].size = new Vector3(80, 40, 1);
		}
		die.runButtonCollider = buttons["run"];
		die.menuButtonCollider = buttons["menu"];
		die.storeButtonCollider = buttons["store"];
		die.gameCenterCollider = buttons["gameCenter"];
		die.facebookCollider = buttons["facebook"];
		die.twitterCollider = buttons["twitter"];
		die.highScore = make("HighScore", t, 0, 0);
		die.misionCump = make("MisionCump", t, 0, 0);
		die.leaderGO = make("Leader", t, 0, 0);
		die.leader = add<LeaderBoardDieWin>(die.leaderGO);
		die.pauseButton = make("PauseButton", t, 0, 0);
		die.pauseScript = add<pauseMenuUNL>(make("PauseScript", t, 0, 0));
		die.pauseScript.pauseMenu = make("PauseMenu", t, 0, 0);
		die.misionComplete = make("MisionComplete", t, 0, 0);
		// Watched so that frame logs each prize when it comes up.
		die.premio1 = watch(make("premio1", die.misionComplete.transform, 0, 0));
		die.premio2 = watch(make("premio2", die.misionComplete.transform, 0, 0));
		die.premio3 = watch(make("premio3", die.misionComplete.transform, 0, 0));
		die.premio4 = watch(make("premio4", die.misionComplete.transform, 0, 0));
		die.premio5 = watch(make("premio5", die.misionComplete.transform, 0, 0));
		die.particle = add<ParticleEmitter>(make("Particles", t, 0, 0));
		die.particle.enabled = false;
		die.mat1 = new Material { name = "mat1" };
		die.mat2 = new Material { name = "mat2" };
		die.mat3 = new Material { name = "mat3" };
		die.mat4 = new Material { name = "mat4" };
		die.mat5 = new Material { name = "mat5" };
		die.bigRegardS = add<AudioSource>(make("BigRegard", t, 0, 0));
		GameObject load = make("Loading", t, 0, 0);
		add<Renderer>(load);
		die.loading = add<Animation>(load);
		die.dialog01 = dialog("dialog01", t);
		die.dialog02 = dialog("dialog02", t);
		die.dialog03 = dialog("dialog03", t);
		die.dialog04 = dialog("dialog04", t);
		die.dialog05 = dialog("dialog05", t);
		die.dialog06 = dialog("dialog06", t);
		die.arrow01 = make("Arrow", t, 0, 0);
		// The arrow starts hidden; Program reports whether the game-over shows it.
		die.arrow01.SetActiveRecursively(false);
		for (int s = 0; s < 3; s++)
		{
			// Each slot gets a Challenge object with its renderer, three label lines under toon
			// and a done mark; a NEWChallenge object with renderer, animation and two lines; and
			// five TextMesh objects named CKF plus slot and index, e.g. CKF10 to CKF14 for slot 1.
			GameObject chal = make("Challenge" + (s + 1), t, 0, 0);
			slotMat[s] = add<Renderer>(chal);
			GameObject toon = make("toon", chal.transform, 0, 0);
			for (int l = 0; l < 3; l++) lines[s, l] = add<UILabel>(make("Line" + (l + 1), toon.transform, 0, 0));
			doneMark[s] = add<Renderer>(make("SCORE_CHAL_DONE", chal.transform, 0, 0));
			GameObject newChal = make("NEWChallenge" + (s + 1), t, 0, 0);
			newMat[s] = add<Renderer>(newChal);
			newAnim[s] = add<Animation>(newChal);
			GameObject newToon = make("toon", newChal.transform, 0, 0);
			for (int l = 0; l < 2; l++) newLines[s, l] = add<UILabel>(make("Line" + (l + 1), newToon.transform, 0, 0));
			for (int l = 0; l < 5; l++)
			{
				GameObject mesh = make("CKF" + (s + 1) + l, t, 0, 0);
				add<Renderer>(mesh);
				ckf[s, l] = add<TextMesh>(mesh);
			}
		}
		die.challenge1Line1CKF = ckf[0, 0];
		die.challenge1Line2CKF = ckf[0, 1];
		die.challenge1Line3CKF = ckf[0, 2];
		die.challenge1Line1CKFNew = ckf[0, 3];
		die.challenge1Line2CKFNew = ckf[0, 4];
		die.challenge2Line1CKF = ckf[1, 0];
		die.challenge2Line2CKF = ckf[1, 1];
		die.challenge2Line3CKF = ckf[1, 2];
		die.challenge2Line1CKFNew = ckf[1, 3];
		die.challenge2Line2CKFNew = ckf[1, 4];
		die.challenge3Line1CKF = ckf[2, 0];
		die.challenge3Line2CKF = ckf[2, 1];
		die.challenge3Line3CKF = ckf[2, 2];
		die.challenge3Line1CKFNew = ckf[2, 3];
		die.challenge3Line2CKFNew = ckf[2, 4];
	}

	GameObject dialog(string name, Transform parent)
	{
		// The window animation is added before the dialog is hidden, so SetActiveRecursively hides
		// it as well; the dialog is watched so frame logs it when it opens.
		GameObject d = watch(make(name, parent, 0, 0));
		add<Animation>(make("window", d.transform, 0, 0)).length = 0.3f;
		d.SetActiveRecursively(false);
		return d;
	}

	void store()
	{
		// The object the scripts find by the storeCam tag; it starts disabled, and ButtonGUI and
		// guiScrollList ignore input while it is off.
		storeCam = add<Camera>(make("StoreCamera", null, 0, 0));
		storeCam.gameObject.tag = "storeCam";
		storeCam.enabled = false;
		// guiScrollList finds this object by the name activeP.
		GameObject activePest = make("activeP", null, 0, 0);
		active = add<activeP>(activePest);
		GameObject scrollTouch = make("scrollTouch", null, 0, 0);
		scrollTouch.tag = "scrollT";
		scroll = add<guiScrollList>(scrollTouch);
		storeListener = add<GetProduct>(make("StoreListener", null, 0, 0));
		loading = make("StoreLoading", null, 0, 0);
		loading.SetActiveRecursively(false);
		failMenu = make("FailMenu", null, 0, 0);
		failMenu.SetActiveRecursively(false);
		for (int p = 0; p < 2; p++)
		{
			GameObject tab = make("tab" + (p + 1), null, 0, 0);
			// The tabs are at x 100 and 200, y 400, with z 0 and 2; Program prints the z values.
			tab.transform.localPosition = new Vector3(100 + 100 * p, 400, 2 * p);
			add<Renderer>(tab).material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
			add<Collider>(tab).size = new Vector3(80, 40, 1);
			tabs[p] = add<BPestana>(tab);
			// The lists are at x 400 and 600, y 250, away from the tabs; each list's buttons are
			// its children, which guiScrollList scans.
			tabs[p].mLista = make("list" + (p + 1), null, 400 + 200 * p, 250).transform;
		}
		// Tab 1 starts as the active tab, so setUpLista picks list1.
		active.activePest = tabs[0].transform;
		for (int b = 0; b < 6; b++)
		{
			// b / 3 puts buy1 to buy3 on list1 and buy4 to buy6 on list2, and b % 3 steps them
			// down by 60: buy5 (b 4) is at x 600, y 250 - 60 = 190. Boxes 50 high and 60 apart
			// don't overlap.
			GameObject button = make("buy" + (b + 1), tabs[b / 3].mLista, 0, -60 * (b % 3));
			add<Collider>(button).size = new Vector3(150, 50, 1);
			buySound[b] = add<AudioSource>(button);
			buttons["buy" + (b + 1)] = (Collider)button.GetComponent(typeof(Collider));
		}
		buttons["tab1"] = (Collider)tabs[0].GetComponent(typeof(Collider));
		buttons["tab2"] = (Collider)tabs[1].GetComponent(typeof(Collider));
		// Each purchase type goes on its own button; only the second one gets the price, button
		// and okey renderers that Program reports.
		purchase<BPurchase01>(0);
		BPurchase02 b2 = purchase<BPurchase02>(1);
		textPrice = b2.textPrice = add<Renderer>(make("price", b2.transform, 0, 0));
		buttonR = b2.buttonR = add<Renderer>(make("button", b2.transform, 0, 0));
		okeyR = b2.okeyR = add<Renderer>(make("okey", b2.transform, 0, 0));
		purchase<BPurchase03>(2);
		purchase<BPurchase04>(3);
		purchase<BPurchase05>(4);
		purchase<BPurchase06>(5);
	}

	// A PURCHASE BUTTON OF THE LIST, JOINED TO THE STORE LISTENER, LOADING, FAIL MENU AND ITS SOUND
	dynamic purchase<T>(int b) where T : ButtonPU, new()
	{
		// dynamic lets one method set storeListener, loading, failMenu and coinSound by name at
		// run time on six different types; ButtonPU declares none of these, so a type without one
		// of them throws here.
		dynamic pu = buy[b] = add<T>(buttons["buy" + (b + 1)].gameObject);
		pu.storeListener = storeListener;
		pu.loading = loading;
		pu.failMenu = failMenu;
		// The first button (b 0) is given no coinSound.
		if (b > 0) pu.coinSound = buySound[b];
		return pu;
	}

	static GameObject make(string name, Transform parent, float x, float y)
	{
		// The parent is set before localPosition, so x and y are relative to the parent; with no
		// parent they are the world position.
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static T add<T>(GameObject g) where T : Component, new()
	{
		return g.AddComponent<T>();
	}

	GameObject watch(GameObject g)
	{
		watched.Add(g);
		return g;
	}

	// ONE FRAME; A KEY IS PRESSED WHILE A DIALOG WAITS FOR ONE
	public void frame()
	{
		// The host frame runs first, so the watch below sees what this frame's scripts have done.
		Host.frame();
		foreach (GameObject g in watched)
		{
			// showing.Add is true only for an object that was not active at the last check, so
			// each appearance is logged once; removing it when hidden lets a later appearance be
			// logged again.
			if (g.active && showing.Add(g)) shown.Add(g.name);
			if (!g.active) showing.Remove(g);
		}
		// Set after Host.frame, which clears anyKeyDown at its end, so the next frame's scripts
		// see a key press while any dialog is open.
		Input.anyKeyDown = die.dialog01.active || die.dialog02.active || die.dialog03.active || die.dialog04.active || die.dialog05.active || die.dialog06.active;
	}

	public void frames(float seconds)
	{
		// Counts frameTime steps rather than Time.time, so a changed timeScale does not stretch
		// the wait.
		for (float t = 0f; t < seconds; t += Host.frameTime) frame();
	}

	// THE RUN: THE MISSIONS OF THE done SLOTS (1-3) CHANGE; THEN THE RUNNER DIES AND THE GAME-OVER WINDOW PLAYS TO ITS END
	public void runnerDies(float meters, int coins, params int[] done)
	{
		// A first frame wakes, enables and starts every behaviour before the game-over routine
		// begins.
		frame();
		foreach (int slot in done)
		{
			// Slot 1 becomes mission 3 with difficulty 3 % 5 + 1 = 4, slot 2 becomes mission 4
			// with difficulty 1, and slot 3 becomes mission 5 with difficulty 2; each starts with
			// 0 completions.
			genericMision next = new genericMision { num = slot + 2, numCompletado = 0, dificult = (slot + 2) % 5 + 1 };
			if (slot == 1) score.activeM1 = next;
			if (slot == 2) score.activeM2 = next;
			if (slot == 3) score.activeM3 = next;
		}
		railCam.distanceRunned = meters;
		plusPunt.coins = coins;
		// Cleared so that shown lists only what appears during this game-over.
		shown.Clear();
		// The routine runs to its first yield at once and continues on later frames.
		die.StartCoroutine(die.customStart());
		// Capped at 5000 frames, 100 seconds at 0.02 each, while waiting for isDie.
		for (int i = 0; i < 5000 && !die.isDie; i++) frame();
		frame();
	}

	// A PRESS AND A RELEASE ON A BUTTON
	public void click(string button)
	{
		// The collider's world position is its box centre, so the ray lands inside the box.
		Vector3 pos = buttons[button].transform.position;
		press(pos, true);
		press(pos, false);
	}

	// ONE FRAME WITH A PRESS (down) OR A RELEASE AT pos: TOUCH ON ANDROID AND IPHONE, THE MOUSE ELSEWHERE
	public void press(Vector3 pos, bool down)
	{
		bool touch = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
		// On a touch platform the mouse flags stay false, and elsewhere no touch is set;
		// mousePosition is set in both cases.
		if (touch) Input.touches = new Touch[] { new Touch { phase = down ? TouchPhase.Began : TouchPhase.Ended, position = new Vector2(pos.x, pos.y) } };
		Input.mousePosition = pos;
		Input.mouseDown = !touch && down;
		Input.mouseUp = !touch && !down;
		frame();
	}
}
