/*
 * Plays one scripted session from the command line: it builds a Scene, applies each key=value
 * setting to the score, platform, language and runner, then lets the runner die, prints the
 * game-over window, and replays every click with about six seconds of frames after it, printing
 * the state each time. Arguments are read in order, and the first wrong one stops the program with
 * the usage text and exit code 2. All shared state lives in the Scene and in the engine's static
 * classes (Application, PlayerPrefs, Input), which is why the Scene is built before any argument
 * is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// THE START: ONE RUN ENDS IN A GAME-OVER, THEN THE PLAYER'S CLICKS; AFTER EACH STEP, WHAT THE PLAYER SEES
public static class Program
{
	/// <summary>
	/// Printed on any wrong setting; the ranges match the number and pick calls below, but a click
	/// is checked against Scene.buttons, so gameCenter is accepted too although it is not listed.
	/// </summary>
	const string usage = "settings, key=value: world=1..4 meters=N coins=N record=N done=1,3 platform=android|desktop language=zh-Hans|zh-Hant|<code>"
		+ " system=English|Chinese|Japanese|Korean|Russian navidad=0|1 turbo=N store=google|amazon billing=0|1 races=N,"
		+ " then click=run|menu|store|facebook|twitter|tab1|tab2|buy1..buy6 as often as wanted, in order";

	public static int Main(string[] args)
	{
		// Built first because its constructor resets the host, which would otherwise wipe the
		// platform, language and PlayerPrefs values set by the arguments.
		Scene scene = new Scene(true);
		scoreGlobalUNL score = scene.score;
		int meters = 0, coins = 0;
		List<int> done = new List<int>();
		List<string> clicks = new List<string>();
		foreach (string arg in args)
		{
			// Split at the first '=' only, so a value may itself contain '='; an argument without
			// '=' gets an empty value, which fails every check except language, which takes any
			// text.
			string[] pair = arg.Split('=', 2);
			string value = pair.Length == 2 ? pair[1] : "";
			switch (pair[0])
			{
				case "world": score.mundoToLoad = number(value, 1, 4); break;
				case "meters": meters = number(value, 0, int.MaxValue); break;
				case "coins": coins = number(value, 0, int.MaxValue); break;
				// One number becomes the record of all four worlds.
				case "record": score.maxDistance01 = score.maxDistance02 = score.maxDistance03 = score.maxDistance04 = number(value, 0, int.MaxValue); break;
				// Slots may repeat: done=1,1 replaces slot 1's mission twice with the same new
				// one.
				case "done": foreach (string slot in value.Split(',')) done.Add(number(slot, 1, 3)); break;
				case "platform": Application.platform = pick(value, "desktop", "android") == 1 ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer; break;
				case "language": PlayerPrefs.SetString("language", value); break;
				// Enum.GetNames lists names by value, and SystemLanguage is numbered from 0
				// upward, so the position found is cast straight back to the value.
				case "system": Application.systemLanguage = (SystemLanguage)pick(value, Enum.GetNames(typeof(SystemLanguage))); break;
				case "navidad": scene.fox.isNavidad = number(value, 0, 1) == 1; break;
				case "turbo": score.numTurboPU = number(value, 0, int.MaxValue); break;
				case "store": score.googleOrAmazon = pick(value, "google", "amazon"); break;
				case "billing": score.androidINAP = number(value, 0, 1) == 1; break;
				case "races": score.numRaces = number(value, 0, int.MaxValue); break;
				// This assignment can only set the flag or leave it false, because any earlier
				// failure has already ended the program.
				case "click": wrong = !scene.buttons.ContainsKey(value); clicks.Add(value); break;
				default: wrong = true; break;
			}
			// Checked after every argument, so nothing after the first wrong one is applied.
			if (wrong)
			{
				Console.Error.WriteLine("wrong setting: " + arg);
				Console.Error.WriteLine(usage);
				return 2;
			}
		}

		Console.WriteLine("== the runner dies: world " + score.mundoToLoad + ", " + meters + " meters, " + coins + " coins, missions done in slots: " + string.Join(",", done));
		// The missions change, the runner dies and the whole game-over plays out before anything
		// is printed.
		scene.runnerDies(meters, coins, done.ToArray());
		gameOver(scene);
		foreach (string button in clicks)
		{
			Console.WriteLine("== click " + button + (Application.platform == RuntimePlatform.Android ? " (touch)" : " (mouse)"));
			scene.click(button);
			// Printed right after the click, before the frames below can change the purchase
			// state.
			if (button.StartsWith("buy")) Console.WriteLine("while waiting: " + purchase(scene));
			// At the host's 0.02-second frame time this is about 300 frames; the float sum may add
			// one more.
			scene.frames(6f);
			status(scene);
		}
		return 0;
	}

	/// <summary>
	/// Set by number, pick and the click check; Main reads it after each argument.
	/// </summary>
	static bool wrong = false;

	static int number(string text, int min, int max)
	{
		int n;
		// A failed parse leaves n at 0, which is still returned; only the flag marks the error.
		if (!int.TryParse(text, out n) || n < min || n > max) wrong = true;
		return n;
	}

	static int pick(string text, params string[] choices)
	{
		int n = Array.IndexOf(choices, text);
		if (n < 0) wrong = true;
		// An unknown choice gives 0 rather than -1, so the caller's cast or comparison stays in
		// range; the flag is what stops the program.
		return Math.Max(n, 0);
	}

	static void gameOver(Scene s)
	{
		DieWindow d = s.die;
		scoreGlobalUNL g = s.score;
		Console.WriteLine("distance " + d.distText.text + " | run coins " + d.coinsText.text + " | total " + d.coinsTotal.text);
		Console.WriteLine("records " + g.maxDistance01 + " " + g.maxDistance02 + " " + g.maxDistance03 + " " + g.maxDistance04 + " | new record badge " + shown(d.highScore.active));
		for (int i = 0; i < 3; i++)
		{
			// When the first UILabel of a slot is disabled, the slot is reported from its TextMesh
			// lines (ckf) and their font instead.
			bool ckj = !s.lines[i, 0].enabled;
			string line = "slot " + (i + 1) + ": " + (ckj ? "TextMesh, font " + s.ckf[i, 0].font.name + " " + quote(s.ckf[i, 0].text, s.ckf[i, 1].text, s.ckf[i, 2].text)
				: quote(s.lines[i, 0].text, s.lines[i, 1].text, s.lines[i, 2].text)) + " " + s.slotMat[i].material.name;
			// ckf columns 3 and 4 hold the new mission's two lines, as newLines does in the
			// UILabel case.
			if (s.doneMark[i].enabled) line += " | DONE, new mission " + (ckj ? quote(s.ckf[i, 3].text, s.ckf[i, 4].text) : quote(s.newLines[i, 0].text, s.newLines[i, 1].text))
				+ " " + s.newMat[i].material.name + (s.newAnim[i].playCount > 0 ? ", new-mission animation played" : "");
			Console.WriteLine(line);
		}
		Console.WriteLine("shown during the game-over: " + string.Join(", ", s.shown) + " | reward sound x" + d.bigRegardS.playCount);
		Console.WriteLine("races " + g.numRaces + " | dieWin " + g.dieWin + " | arrow to the store " + shown(d.arrow01.active) + " | tutoMalo04 " + g.tutoMalo04);
		status(s);
	}

	static void status(Scene s)
	{
		DieWindow d = s.die;
		// An empty loadedLevelName means no level has been loaded since the host reset.
		Console.WriteLine("level " + (Application.loadedLevelName == "" ? "-" : Application.loadedLevelName) + " | GUI camera " + on(s.guiCam.enabled) + " | store camera " + on(s.storeCam.enabled)
			+ " | total " + d.coinsTotal.text + " | dieWin " + s.score.dieWin + " | tutorial state " + d.tutoState + ", tutoStore " + s.score.tutoStore
			+ " | buttons run " + on(d.runButtonCollider.enabled) + ", menu " + on(d.menuButtonCollider.enabled) + ", facebook " + on(d.facebookCollider.enabled));
		// scroll.mLista stays null until setUpLista has run, one frame after guiScrollList's
		// Start.
		Console.WriteLine("store: active tab " + s.active.activePest.gameObject.name + " | tab1 z " + s.tabs[0].transform.position.z + ", tab2 z " + s.tabs[1].transform.position.z
			+ " | list1 x " + s.tabs[0].mLista.position.x + ", list2 x " + s.tabs[1].mLista.position.x + " | scroll list " + (s.scroll.mLista == null ? "-" : s.scroll.mLista.gameObject.name));
		Console.WriteLine("purchase: " + purchase(s));
	}

	static string purchase(Scene s)
	{
		return "loading " + shown(s.loading.active) + ", focus " + s.scroll.focus + ", transaction " + s.score.androidINAPTrans + ", fail menu " + shown(s.failMenu.active)
			+ " | coins " + s.score.totalCoins + ", doubleCoin " + s.score.doubleCoin + " (price " + shown(s.textPrice.enabled) + ", okey " + shown(s.okeyR.enabled) + "), isInApp " + s.score.isInApp;
	}

	static string quote(params string[] texts)
	{
		return "\"" + string.Join("\" / \"", texts) + "\"";
	}

	static string shown(bool visible)
	{
		return visible ? "shown" : "hidden";
	}

	static string on(bool enabled)
	{
		return enabled ? "on" : "off";
	}
}
