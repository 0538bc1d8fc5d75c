/*
 * EACH TEST ENDS A RUN, TAPS A SHARE BUTTON AND CHECKS THE PRINTED POST OR TWEET AND THE COIN
 * TOTAL. LOGINS, POSTS AND TWEETS ANSWER THROUGH THE STATIC EVENTS OF FacebookManager AND
 * TwitterAndroidManager. A TEST CAN HOLD THESE EVENTS BACK OR FIRE THEM BY HAND.
 */
using UnityEngine;
using Xunit;

// SHARING THE SCORE FROM THE GAME-OVER WINDOW: 200 COINS ONCE PER GAME-OVER
public class ShareTests
{
	[Fact]
	public void J7_facebook_posts_the_distance_of_the_world_and_rewards_once()
	{
		Scene s = new Scene(true);
		// WORLD 4 IS NAMED THE SNOW IN THE POST. A SECOND SHARE AFTER THE 200 COINS STILL POSTS
		// BUT GIVES NO MORE COINS.
		s.score.mundoToLoad = 4;
		s.runnerDies(250, 0);
		string log = Printed.during(() => { s.click("facebook"); s.frames(6f); });
		Assert.Contains("Facebook: post \"I just scored 250 meters running on the Snow.", log);
		Assert.Equal(200, s.score.totalCoins);
		log = Printed.during(() => { s.click("facebook"); s.frames(6f); });
		Assert.Contains("Facebook: post", log);
		Assert.Equal(200, s.score.totalCoins);
	}

	[Fact]
	public void a_slow_facebook_login_is_waited_for_and_a_completed_dialog_rewards_once()
	{
		Scene s = new Scene(true);
		s.runnerDies(0, 0);
		// THE SESSION OPENS 3 SECONDS AFTER THE LOGIN
		System.Action opened = FacebookManager.sessionOpenedEvent;
		FacebookManager.sessionOpenedEvent = null;
		s.click("facebook");
		s.frames(3f);
		opened();
		string log = Printed.during(() => s.frames(6f));
		Assert.Contains("Facebook: post", log);
		Assert.Equal(200, s.score.totalCoins);

		s = new Scene(true);
		s.runnerDies(0, 0);
		// FIRING THE COMPLETED-DIALOG EVENT TWICE ON A NEW GAME-OVER STILL REWARDS THE 200 COINS
		// ONLY ONCE.
		FacebookManager.dialogCompletedEvent();
		FacebookManager.dialogCompletedEvent();
		s.frames(1f);
		Assert.Equal(200, s.score.totalCoins);
	}

	[Fact]
	public void J8_twitter_on_android_tweets_with_the_games_link_and_rewards_once()
	{
		Scene s = new Scene(true);
		// ON ANDROID THE TWEET CARRIES THE DISTANCE, THE WORLD NAME AND THE GAME'S STORE LINK. A
		// SECOND TAP GIVES NO MORE COINS.
		Application.platform = RuntimePlatform.Android;
		s.runnerDies(87, 0);
		string log = Printed.during(() => { s.click("twitter"); s.frames(1f); });
		Assert.Contains("Twitter: tweet \"I just scored 87 meters in #AbyEscape #Android running on the Forest. Can you beat it? Try it!!! https://play.google.com/store/apps/details?id=com.melvifen.abyescape.android\"", log);
		Assert.Equal(200, s.score.totalCoins);
		s.click("twitter");
		s.frames(1f);
		Assert.Equal(200, s.score.totalCoins);
	}

	[Fact]
	public void a_failed_login_posts_nothing_and_gives_nothing()
	{
		Scene s = new Scene(true);
		Application.platform = RuntimePlatform.Android;
		// A REFUSED LOGIN ON BOTH SERVICES SENDS NOTHING AND GIVES NO COINS. THE LOADING SIGN
		// STAYS HIDDEN.
		FacebookAndroid.loginError = "denied";
		TwitterAndroid.loginError = "denied";
		s.runnerDies(100, 0);
		string log = Printed.during(() => { s.click("facebook"); s.frames(6f); s.click("twitter"); s.frames(1f); });
		Assert.DoesNotContain("post", log);
		Assert.DoesNotContain("tweet", log);
		Assert.Equal(0, s.score.totalCoins);
		Assert.False(s.die.loading.renderer.enabled);
	}
}
