/*
 * EACH TEST BUILDS A FRESH Scene AND SETS THE SCORE, RUNNER, LANGUAGE OR PLATFORM FIELDS IT NEEDS.
 * IT THEN ENDS A RUN WITH runnerDies AND CHECKS WHAT THE GAME-OVER WINDOW SHOWS AND STORES. THE
 * ARGUMENTS OF runnerDies ARE THE METERS RUN AND THE RUN'S COINS. IN SOME TESTS A THIRD NUMBER
 * PICKS THE MISSION SLOT THAT IS DONE. BUTTON TESTS FOLLOW runnerDies WITH click AND frames.
 * ASSERTIONS READ THE WINDOW'S LABELS, THE SCORE OBJECT, PlayerPrefs, WHAT THE PLUG-INS PRINT AND
 * THE LIST OF SHOWN DIALOGS.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// THE GAME-OVER WINDOW (DieWindow): RESULTS, MISSIONS, ADS, TUTORIAL, ITS BUTTONS AND THE COIN COUNTER
public class GameOverTests
{
	[Fact]
	public void J1_results_show_the_run_and_store_a_new_record_of_the_world_played()
	{
		Scene s = new Scene(true);
		// WORLD 2 KEEPS ITS RECORD IN maxDistance02: 1234 BEATS 1000 THERE, SO THE BADGE SHOWS,
		// WHILE maxDistance01 KEEPS ITS 1000.
		s.score.mundoToLoad = 2;
		s.score.maxDistance01 = s.score.maxDistance02 = 1000;
		s.runnerDies(1234, 42);
		// 1234 METERS READ AS 1.234 M. THE 42 RUN COINS PAD TO FOUR DIGITS AND THE 42 TOTAL COINS
		// TO FIVE.
		Assert.Equal("1.234 M", s.die.distText.text);
		Assert.Equal("0042", s.die.coinsText.text);
		Assert.Equal("00042", s.die.coinsTotal.text);
		Assert.Equal(1234, s.score.maxDistance02);
		Assert.Equal(1000, s.score.maxDistance01);
		Assert.True(s.die.highScore.active);
		// WITH AN ENGLISH SETUP THE MISSION TEXT GOES TO THE UILabel LINES, AND THE TEXTMESH LINES
		// (ckf) STAY HIDDEN.
		Assert.Equal("Take 100 coins", s.lines[1, 0].text);
		Assert.Equal("you have 1", s.lines[1, 2].text);
		Assert.Same(s.die.mat3, s.slotMat[2].material);
		Assert.True(s.lines[0, 0].enabled);
		Assert.False(s.ckf[0, 0].renderer.enabled);
		// THE NEW TOTAL IS SAVED UNDER totalCoins, dieWin MARKS THE WINDOW AS OPEN, AND THE LEVEL
		// GENERATOR IS LEFT WITH NO TRACK PIECES.
		Assert.Equal(42, PlayerPrefs.GetInt("totalCoins"));
		Assert.True(s.score.dieWin);
		Assert.Equal(0, s.generator.transform.childCount);
	}

	/// <summary>
	/// BELOW 10000 METERS THE DISTANCE IS PADDED TO FOUR DIGITS WITH A DOT AFTER THE THOUSANDS, SO
	/// 45 BECOMES 0.045 M. FIVE DIGITS SHOW AS THEY ARE, WITH NO DOT. RUN COINS PAD TO FOUR DIGITS,
	/// AND 12345 KEEPS ITS FIVE.
	/// </summary>
	[Theory]
	[InlineData(5, "0.005 M", 1, "0001")]
	[InlineData(45, "0.045 M", 12, "0012")]
	[InlineData(345, "0.345 M", 123, "0123")]
	[InlineData(2345, "2.345 M", 1234, "1234")]
	[InlineData(12345, "12345 M", 12345, "12345")]
	public void distance_and_run_coins_are_padded_by_their_length(int meters, string distance, int coins, string coinsText)
	{
		Scene s = new Scene(true);
		s.runnerDies(meters, coins);
		Assert.Equal(distance, s.die.distText.text);
		Assert.Equal(coinsText, s.die.coinsText.text);
	}

	[Fact]
	public void a_record_not_beaten_stays_and_shows_no_badge()
	{
		Scene s = new Scene(true);
		// AN EQUAL DISTANCE IS NOT A RECORD: 500 AGAINST 500 LEAVES THE STORED VALUE AND SHOWS NO
		// BADGE.
		s.score.maxDistance01 = 500;
		s.runnerDies(500, 0);
		Assert.Equal(500, s.score.maxDistance01);
		Assert.False(s.die.highScore.active);
	}

	[Fact]
	public void J2_a_done_mission_shows_its_prize_and_the_new_mission()
	{
		Scene s = new Scene(true);
		// A THIRD ARGUMENT OF 1 COMPLETES THE FIRST MISSION SLOT. ITS DONE MARK SHOWS, THE NEXT
		// MISSION'S TEXT AND MATERIAL FILL THE NEW LINES, AND bigRegardS AND THE SLOT'S ANIMATION
		// EACH PLAY ONCE.
		s.runnerDies(0, 10, 1);
		Assert.True(s.doneMark[0].enabled);
		Assert.False(s.doneMark[1].enabled);
		Assert.Equal("Run 2000 meters", s.newLines[0, 0].text);
		Assert.Same(s.die.mat4, s.newMat[0].material);
		Assert.Equal(new List<string> { "premio1" }, s.shown);
		// THE TOTAL IS THE 10 RUN COINS PLUS A 50-COIN PRIZE FOR THE DEFAULT DIFFICULTY 1.
		// activeM1 IS SAVED AS 3.
		Assert.Equal(60, s.score.totalCoins);
		Assert.Equal(1, s.die.bigRegardS.playCount);
		Assert.Equal(1, s.newAnim[0].playCount);
		Assert.Equal(3, PlayerPrefs.GetInt("activeM1"));
	}

	[Theory]
	[InlineData(2, 75)]
	[InlineData(3, 180)]
	[InlineData(4, 400)]
	[InlineData(5, 1000)]
	public void the_prize_follows_the_old_missions_difficulty(int difficulty, int prize)
	{
		// PRIZES BY DIFFICULTY: 1 GIVES 50 (AS IN THE TEST ABOVE), 2 GIVES 75, 3 GIVES 180, 4
		// GIVES 400 AND 5 GIVES 1000. WITH NO RUN COINS THE TOTAL EQUALS THE PRIZE, AND THE DIALOG
		// premioN SHOWS.
		Scene s = new Scene(true);
		s.score.activeM2.dificult = difficulty;
		s.runnerDies(0, 0, 2);
		Assert.Equal(prize, s.score.totalCoins);
		Assert.Equal(new List<string> { "premio" + difficulty }, s.shown);
	}

	[Fact]
	public void J3_free_version_caches_an_interstitial_at_3_and_shows_it_past_4()
	{
		Scene s = new Scene(true);
		// THE FREE VERSION COUNTS RACES. A COUNT OF 2 BECOMES 3 AND CACHES AN INTERSTITIAL. A
		// COUNT OF 4 SHOWS THE INTERSTITIAL AND RESETS THE COUNT TO 0.
		s.score.numRaces = 2;
		Assert.Contains("Chartboost: cache interstitial", Printed.during(() => s.runnerDies(0, 0)));
		Assert.Equal(3, s.score.numRaces);
		s.score.numRaces = 4;
		Assert.Contains("Chartboost: show interstitial", Printed.during(() => s.runnerDies(0, 0)));
		Assert.Equal(0, s.score.numRaces);
	}

	[Fact]
	public void the_paid_version_counts_no_races_and_shows_no_ads()
	{
		Scene s = new Scene(true);
		// aPayVersion SKIPS THE AD STEP WHOLE: THE AD PLUG-IN PRINTS NOTHING AND numRaces STAYS AT
		// 4.
		s.score.aPayVersion = true;
		s.score.numRaces = 4;
		Assert.DoesNotContain("Chartboost", Printed.during(() => s.runnerDies(0, 0)));
		Assert.Equal(4, s.score.numRaces);
	}

	[Fact]
	public void J4_christmas_without_turbo_points_to_the_store_after_two_dialogs()
	{
		Scene s = new Scene(true);
		// CHRISTMAS TUTORIAL WITH NO TURBO OWNED: TWO DIALOGS SHOW, AN ARROW POINTS TO THE STORE
		// AND tutoState BECOMES 1. THE RUN AND FACEBOOK BUTTONS ARE LOCKED.
		s.fox.isNavidad = true;
		s.runnerDies(0, 300);
		Assert.Equal(new List<string> { "dialog01", "dialog02" }, s.shown);
		Assert.True(s.die.arrow01.active);
		Assert.Equal(1, s.die.tutoState);
		Assert.False(s.die.runButtonCollider.enabled);
		Assert.False(s.die.facebookCollider.enabled);
	}

	[Fact]
	public void christmas_with_turbo_shows_dialog_3_over_500_coins()
	{
		Scene s = new Scene(true);
		s.fox.isNavidad = true;
		// WITH A TURBO AND 600 COINS, ONLY dialog03 SHOWS AND tutoState BECOMES -1.
		s.score.numTurboPU = 1;
		s.runnerDies(0, 600);
		Assert.Equal(new List<string> { "dialog03" }, s.shown);
		Assert.Equal(-1, s.die.tutoState);
	}

	[Fact]
	public void christmas_gives_202_coins_under_200_then_dialogs_4_to_6_only_once()
	{
		Scene s = new Scene(true);
		s.fox.isNavidad = true;
		// 100 COINS IS UNDER 200, SO 202 COINS ARE GIVEN: 100 + 202 = 302. tutoMalo04 BECOMES 1,
		// AND THE NEXT GAME-OVER SHOWS NO DIALOG.
		s.score.numTurboPU = 1;
		s.runnerDies(0, 100);
		Assert.Equal(302, s.score.totalCoins);
		Assert.Equal(new List<string> { "dialog04", "dialog05", "dialog06" }, s.shown);
		Assert.Equal(1, s.score.tutoMalo04);
		s.runnerDies(0, 0);
		Assert.Empty(s.shown);
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer, "run", "resetUnlMode")]
	[InlineData(RuntimePlatform.WindowsPlayer, "menu", "selectMundoUNL")]
	[InlineData(RuntimePlatform.Android, "run", "resetUnlMode")]
	[InlineData(RuntimePlatform.Android, "menu", "selectMundoUNL")]
	public void J5_run_again_and_menu_load_their_level_by_mouse_and_by_touch(RuntimePlatform platform, string button, string level)
	{
		// EACH BUTTON IS TRIED ON A DESKTOP PLATFORM (MOUSE) AND ON ANDROID (TOUCH). BOTH WAYS
		// LOAD THE SAME LEVEL AND CLEAR dieWin.
		Scene s = new Scene(true);
		Application.platform = platform;
		s.runnerDies(0, 0);
		s.click(button);
		s.frames(1f);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.False(s.score.dieWin);
	}

	[Fact]
	public void J9_the_coin_counter_shows_the_total_in_5_digits()
	{
		Scene s = new Scene(true);
		// THE COUNTER IS REFRESHED EACH FRAME, NOT ONLY AT GAME-OVER: A TOTAL OF 7 SET BETWEEN TWO
		// FRAMES SHOWS AS 00007.
		s.frame();
		s.score.totalCoins = 7;
		s.frame();
		Assert.Equal("00007", s.die.coinsTotal.text);
	}

	[Theory]
	[InlineData("zh-Hans", SystemLanguage.English, "CustomChino", 1f)]
	[InlineData("zh-Hant", SystemLanguage.English, "CustomChino", 1f)]
	[InlineData("", SystemLanguage.Chinese, "CustomChino", 1f)]
	[InlineData("", SystemLanguage.Japanese, "CustomJapo", 0.8f)]
	[InlineData("", SystemLanguage.Korean, "CustomKorean", 0.8f)]
	[InlineData("", SystemLanguage.Russian, "CustomRuso", 1f)]
	public void chinese_japanese_korean_and_russian_use_the_textmesh_lines_with_their_font(string language, SystemLanguage system, string font, float size)
	{
		// A zh-Hans OR zh-Hant PREFERENCE PICKS CHINESE EVEN ON AN ENGLISH SYSTEM. THESE LANGUAGES
		// HIDE THE UILabel LINES AND WRITE TO THE TEXTMESH LINES INSTEAD. THOSE LINES GET THE
		// LANGUAGE'S FONT AND ITS MATERIAL, WITH A SIZE OF 0.8 FOR JAPANESE AND KOREAN AND 1
		// OTHERWISE.
		Scene s = new Scene(true);
		PlayerPrefs.SetString("language", language);
		Application.systemLanguage = system;
		s.runnerDies(0, 0, 3);
		Assert.False(s.lines[2, 0].enabled);
		Assert.False(s.newLines[2, 0].enabled);
		Assert.True(s.ckf[2, 0].renderer.enabled);
		Assert.Equal("Jump 20 times", s.ckf[2, 0].text);
		Assert.Equal("Take 1000 coins", s.ckf[2, 3].text);
		Assert.Equal(font, s.ckf[2, 3].font.name);
		Assert.Equal(size, s.ckf[2, 3].characterSize);
		Assert.Same(s.ckf[2, 3].font.material, s.ckf[2, 3].renderer.material);
	}
}
