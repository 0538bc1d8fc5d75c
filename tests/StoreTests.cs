/*
 * EACH TEST OPENS THE STORE FROM THE GAME-OVER WINDOW AND TAPS A TAB OR A PURCHASE BUTTON. IT THEN
 * CHECKS THE CAMERAS, THE TAB POSITIONS, THE COIN TOTALS AND THE PURCHASE GUARDS. A PURCHASE
 * REQUEST IS PRINTED AT ONCE, BUT ITS ANSWER IS QUEUED WITH Host.later, SO THE RESULTS ARE READ
 * ONLY AFTER FRAMES RUN. androidINAPTrans AND storeListener.waiting BLOCK A NEW REQUEST, AND
 * googleOrAmazon PICKS THE BILLING SERVICE.
 */
using UnityEngine;
using Xunit;

// THE STORE: OPENING IT FROM THE GAME-OVER WINDOW, ITS TABS (BPestana) AND ITS PURCHASE BUTTONS (BPurchase01-06)
public class StoreTests
{
	/// <summary>
	/// ENDS A RUN ON THE GIVEN PLATFORM, TAPS THE STORE BUTTON AND RUNS FRAMES, SO THE STORE IS
	/// OPEN WHEN THE TEST STARTS. A withStore OF FALSE BUILDS THE SCENE WITHOUT A STORE.
	/// </summary>
	static Scene openStore(bool withStore, RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		Scene s = new Scene(withStore);
		Application.platform = platform;
		s.runnerDies(0, 0);
		s.click("store");
		s.frames(6f);
		return s;
	}

	[Fact]
	public void J6_the_store_button_turns_the_store_camera_on_and_the_gui_camera_off()
	{
		Scene s = openStore(true);
		Assert.True(s.storeCam.enabled);
		Assert.False(s.guiCam.enabled);
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer)]
	[InlineData(RuntimePlatform.Android)]
	public void the_store_opens_again_after_going_back_by_mouse_and_by_touch(RuntimePlatform platform)
	{
		Scene s = openStore(true, platform);
		// THE STORE'S BACK BUTTON
		s.storeCam.enabled = false;
		s.guiCam.enabled = true;
		s.click("store");
		s.frames(6f);
		Assert.True(s.storeCam.enabled);
		Assert.False(s.guiCam.enabled);
	}

	[Fact]
	public void without_a_store_in_the_scene_it_comes_from_resources()
	{
		Scene s = openStore(false);
		// WITH NO STORE IN THE SCENE, THE STORE CAMERA IS FOUND BY ITS storeCam TAG.
		Assert.True(((Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera))).enabled);
		Assert.False(s.guiCam.enabled);
	}

	[Fact]
	public void in_the_christmas_tutorial_the_store_click_ends_the_store_step()
	{
		Scene s = new Scene(true);
		// A STORE TAP DURING THE CHRISTMAS STORE STEP MOVES tutoState TO 2 AND SAVES tutoStore. IT
		// ALSO HIDES THE ARROW AND UNLOCKS THE RUN BUTTON.
		s.fox.isNavidad = true;
		s.runnerDies(0, 300);
		s.click("store");
		s.frames(6f);
		Assert.Equal(2, s.die.tutoState);
		Assert.Equal(1, s.score.tutoStore);
		Assert.False(s.die.arrow01.active);
		Assert.True(s.die.runButtonCollider.enabled);
		Assert.True(s.storeCam.enabled);
	}

	[Fact]
	public void J10_a_tab_darkens_when_pressed_and_takes_the_list_when_released()
	{
		Scene s = openStore(true);
		// A PRESS DARKENS THE TAB'S RED FROM 0.5 TO 0.25. RELEASING OVER THE TAB RESTORES 0.5 AND,
		// AFTER A FRAME, MAKES IT THE ACTIVE TAB.
		s.press(s.tabs[1].transform.position, true);
		Assert.Equal(0.25f, s.tabs[1].renderer.material.color.r);
		s.press(s.tabs[1].transform.position, false);
		s.frame();
		Assert.Equal(0.5f, s.tabs[1].renderer.material.color.r);
		Assert.Same(s.tabs[1].transform, s.active.activePest);
		// THE OLD TAB GOES BACK TO Z 2 AND THE NEW ONE COMES FORWARD TO Z 0. THE ACTIVE LIST SITS
		// AT X 400, THE OTHER AT X 600, AND THE SCROLL LIST TAKES THE ACTIVE ONE.
		Assert.Equal(2f, s.tabs[0].transform.position.z);
		Assert.Equal(0f, s.tabs[1].transform.position.z);
		Assert.Equal(600f, s.tabs[0].mLista.position.x);
		Assert.Equal(400f, s.tabs[1].mLista.position.x);
		Assert.Same(s.tabs[1].mLista, s.scroll.mLista);
	}

	[Fact]
	public void the_active_tab_a_release_elsewhere_and_a_closed_store_change_nothing()
	{
		Scene s = new Scene(true);
		s.runnerDies(0, 0);
		// EACH OF THESE LEAVES THE FIRST TAB ACTIVE: A TAB TAP BEFORE THE STORE OPENS, A TAP ON
		// THE ACTIVE TAB, AND A PRESS RELEASED AT (-500, -500). THE PRESSED TAB ONLY GETS ITS
		// COLOUR BACK.
		s.click("tab2");
		Assert.Same(s.tabs[0].transform, s.active.activePest);
		s.click("store");
		s.frames(6f);
		s.click("tab1");
		s.press(s.tabs[1].transform.position, true);
		s.press(new Vector3(-500, -500, 0), false);
		s.frame();
		Assert.Equal(0.5f, s.tabs[1].renderer.material.color.r);
		Assert.Same(s.tabs[0].transform, s.active.activePest);
		Assert.Equal(0f, s.tabs[0].transform.position.z);
		Assert.Equal(400f, s.tabs[0].mLista.position.x);
		Assert.Equal(600f, s.tabs[1].mLista.position.x);
		Assert.Same(s.tabs[0].mLista, s.scroll.mLista);
	}

	[Fact]
	public void J11_a_paid_coin_pack_adds_its_coins_and_saves()
	{
		Scene s = openStore(true);
		// WITH A PAID ANSWER, buy3 LOGS ITS ANALYTICS EVENT AND A GOOGLE PLAY REQUEST. ONE FRAME
		// LATER 10000 COINS ARE ADDED AND SAVED, AND isInApp BECOMES 1. THE LOADING SIGN, THE
		// SCROLL FOCUS AND THE TRANSACTION COUNT ARE CLEARED.
		IABAndroid.answerPaid = true;
		string log = Printed.during(() => s.click("buy3"));
		Assert.Contains("Flurry: event B_Coins03", log);
		Assert.Contains("Google Play: purchase com.melvifen.aby.product3", log);
		s.frames(1f);
		Assert.Equal(10000, s.score.totalCoins);
		Assert.Equal(1, s.score.isInApp);
		Assert.Equal(1, s.buySound[2].playCount);
		Assert.Equal(10000, PlayerPrefs.GetInt("totalCoins"));
		Assert.False(s.loading.active);
		Assert.Equal(0, s.scroll.focus);
		Assert.Equal(0, s.score.androidINAPTrans);
	}

	[Fact]
	public void a_purchase_not_paid_shows_loading_while_waiting_and_gives_nothing()
	{
		Scene s = openStore(true);
		// WHILE THE ANSWER IS PENDING, THE LOADING SIGN SHOWS, THE SCROLL FOCUS IS 10 AND
		// androidINAPTrans IS 1. THE NOT-PAID ANSWER RESETS ALL THREE AND GIVES NOTHING.
		s.click("buy1");
		Assert.True(s.loading.active);
		Assert.Equal(10, s.scroll.focus);
		Assert.Equal(1, s.score.androidINAPTrans);
		s.frames(1f);
		Assert.Equal(0, s.score.totalCoins);
		Assert.Equal(0, s.score.isInApp);
		Assert.False(s.loading.active);
		Assert.Equal(0, s.scroll.focus);
		Assert.Equal(0, s.score.androidINAPTrans);
	}

	[Fact]
	public void without_billing_the_fail_menu_shows()
	{
		Scene s = openStore(true);
		// AN androidINAP OF FALSE SENDS NO REQUEST AND SHOWS THE FAIL MENU INSTEAD.
		s.score.androidINAP = false;
		Assert.DoesNotContain("purchase", Printed.during(() => s.click("buy1")));
		Assert.True(s.failMenu.active);
	}

	[Fact]
	public void a_pending_purchase_or_a_waiting_listener_stops_a_new_one()
	{
		Scene s = openStore(true);
		// A PENDING TRANSACTION BLOCKS THE TAP; THE COUNT STAYS AT 1 AND NO LOADING SIGN SHOWS. A
		// WAITING LISTENER BLOCKS THE TAP TOO AND LEAVES THE SCROLL FOCUS AT 0.
		s.score.androidINAPTrans = 1;
		Assert.DoesNotContain("purchase", Printed.during(() => s.click("buy1")));
		Assert.Equal(1, s.score.androidINAPTrans);
		Assert.False(s.loading.active);
		s.score.androidINAPTrans = 0;
		s.storeListener.waiting = true;
		Assert.DoesNotContain("purchase", Printed.during(() => s.click("buy1")));
		Assert.Equal(0, s.scroll.focus);
		Assert.False(s.loading.active);
	}

	[Fact]
	public void amazon_takes_the_request_instead_of_google()
	{
		Scene s = openStore(true);
		// A googleOrAmazon OF 1 SENDS THE REQUEST TO AMAZON ONLY. THE SECOND TAB IS OPENED BEFORE
		// buy6 IS TAPPED, AND THE PAID ANSWER ADDS 65000 COINS.
		s.score.googleOrAmazon = 1;
		AmazonIAP.answerPaid = true;
		s.click("tab2");
		s.frame();
		string log = Printed.during(() => s.click("buy6"));
		Assert.Contains("Amazon: purchase com.melvifen.aby.product6", log);
		Assert.DoesNotContain("Google", log);
		s.frames(1f);
		Assert.Equal(65000, s.score.totalCoins);
	}

	[Fact]
	public void J12_double_coins_once_paid_hide_the_price_and_take_no_more_taps()
	{
		// A PAID buy2 SETS doubleCoin TO 2 AND PLAYS ITS SOUND. IT HIDES THE PRICE AND THE BUTTON
		// AND SHOWS THE OK MARK. A LATER TAP SENDS NO REQUEST AND LEAVES THE FOCUS AT 0.
		Scene s = openStore(true);
		IABAndroid.answerPaid = true;
		s.click("buy2");
		s.frames(1f);
		Assert.Equal(2, s.score.doubleCoin);
		Assert.Equal(1, s.buySound[1].playCount);
		Assert.False(s.textPrice.enabled);
		Assert.False(s.buttonR.enabled);
		Assert.True(s.okeyR.enabled);
		Assert.DoesNotContain("purchase", Printed.during(() => s.click("buy2")));
		Assert.Equal(0, s.scroll.focus);
	}
}
