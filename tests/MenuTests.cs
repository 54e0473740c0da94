/*
 * Covers the MainMenu scene and the InAppPurchase car selection scene with the same scripted Play
 * steps. Points and car ownership are kept in PlayerPrefs under TOTAL SCORE: and keys such as
 * car1, so tests set these before Play and read them again afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void Opening_hides_the_popups_and_shows_the_total_score()
	{
		// Starting from time scale 0 and an unknown orientation lets the show line prove that
		// opening the menu sets them back to 1 and Landscape.
		PlayerPrefs.SetInt("TOTAL SCORE:", 4200);
		Screen.orientation = ScreenOrientation.Unknown;
		Time.timeScale = 0;
		string output = Play("show");
		Assert.Contains("scene MainMenu, time scale 1, volume 1, orientation Landscape", output);
		Assert.Contains("Score \"4200\"", output);
		Assert.False(Obj("Settings").activeSelf || Obj("Rate").activeSelf || Obj("Exit").activeSelf);
	}

	[Fact]
	public void Time_scale_is_restored_when_a_paused_level_returns_to_the_menu()
	{
		// After 0.3 seconds of pause the level reports time scale 0, so the menu itself must
		// restore 1 when it loads.
		string output = Play(ToLevel("Level 1", "click pausebtn", "wait 0.3", "show", "click menu", "show"));
		Assert.Contains("scene Level, time scale 0,", output);
		Assert.Contains("scene MainMenu, time scale 1,", output);
		Assert.False(Obj("Rate").activeSelf);
	}

	[Fact]
	public void Settings_save_the_steering_choice_and_close()
	{
		// optTouch saves Touch under optSteering and closes Settings. In the second script, Ok
		// closes the window first, so optSteer is no longer active and the saved value stays
		// Touch.
		Play("click settings", "click optTouch");
		Assert.Equal("Touch", PlayerPrefs.GetString("optSteering"));
		Assert.False(Obj("Settings").activeSelf);
		string output = Play("click settings", "click Ok", "click optSteer");
		Assert.Contains("no active button optSteer", output);
		Assert.Equal("Touch", PlayerPrefs.GetString("optSteering"));
	}

	[Fact]
	public void Sound_toggle_switches_volume_and_sprite()
	{
		Play("click volumeBtn");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("off", Get<Image>("volumeBtn").sprite.name);
		Play("click volumeBtn");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("on", Get<Image>("volumeBtn").sprite.name);
	}

	[Fact]
	public void Rate_now_and_the_links_open_the_store()
	{
		string output = Play("click RateWin", "click Now", "click rateUrl", "click moregames");
		Assert.Contains("> click Now\nOpenURL: market://details?id=" + allAds.PACKAGE_NAME, output);
		Assert.Contains("> click rateUrl\nOpenURL: market://details?id=" + allAds.PACKAGE_NAME, output);
		Assert.Contains("OpenURL: market://details?id=" + allAds.MORE_APPS_URL, output);
		Assert.False(Obj("Rate").activeSelf);
	}

	[Fact]
	public void Back_key_leads_to_the_exit_prompt()
	{
		// Escape first opens Rate; later moves on to Exit, where Nopressed closes both popups and
		// yespressed quits, so quit is the last output line even though show follows it.
		Play("key Escape");
		Assert.True(Obj("Rate").activeSelf);
		Play("key Escape", "click later", "click Nopressed");
		Assert.False(Obj("Exit").activeSelf || Obj("Rate").activeSelf);
		string output = Play("key Escape", "click later", "click yespressed", "show");
		Assert.EndsWith("> click yespressed\nquit\n", output);
	}

	[Fact]
	public void Play_shows_an_interstitial_and_opens_car_selection()
	{
		string output = Play("click playbtn");
		Assert.Contains("Interstitial: Chartboost", Log);
		Assert.Contains("scene InAppPurchase", output);
	}
}

public class CarSelectionTests : GameTest
{
	[Fact]
	public void Browsing_shows_each_car_with_its_price()
	{
		// backteam at the start still shows Free. Two nextteam clicks show car1 at 6000 with buy
		// and car0 hidden, and one backteam then shows car0 with play.
		string output = Play("click playbtn", "click backteam", "show", "click nextteam", "click nextteam", "show", "click backteam", "show");
		var shows = output.Split("> show");
		Assert.Contains("carprice \"Free\"", shows[1]);
		Assert.Contains("carprice \"6000\"", shows[2]);
		Assert.Contains("buy [button]", shows[2]);
		Assert.Contains("car1", shows[2]);
		Assert.DoesNotContain("car0", shows[2]);
		Assert.Contains("play [button]", shows[3]);
		Assert.Contains("car0", shows[3]);
	}

	[Fact]
	public void An_owned_car_is_free()
	{
		PlayerPrefs.SetInt("car1", 1);
		string output = Play("click playbtn", "click nextteam", "show");
		Assert.Contains("carprice \"Free\"", output);
		Assert.Contains("play [button]", output);
		Assert.DoesNotContain("buy [button]", output);
	}

	[Fact]
	public void Buying_takes_6000_points()
	{
		PlayerPrefs.SetInt("TOTAL SCORE:", 7500);
		// DNTBUYCAR closes the confirmation and a second buy reopens buycar. In the later script,
		// BUYCAR takes 6000 from 7500, leaves 1500 in PlayerPrefs and on the score text, and marks
		// car1 as owned.
		Play("click playbtn", "click nextteam", "click buy", "click DNTBUYCAR", "click buy");
		Assert.True(Obj("buycar").activeSelf);
		Play("click playbtn", "click nextteam", "click buy", "click BUYCAR");
		Assert.Equal(1500, PlayerPrefs.GetInt("TOTAL SCORE:"));
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal("1500", Get<Text>("score").text);
		Assert.True(Obj("play").activeSelf && Obj("maincanvas").activeSelf);
	}

	[Fact]
	public void Too_few_points_open_the_not_enough_screen()
	{
		// 5999 is one point below the 6000 price, so buy opens notEnoughscr and hides maincanvas.
		// OK closes it without changing the total or car1.
		PlayerPrefs.SetInt("TOTAL SCORE:", 5999);
		Play("click playbtn", "click nextteam", "click buy");
		Assert.True(Obj("notEnoughscr").activeSelf);
		Assert.False(Obj("maincanvas").activeSelf);
		Play("click playbtn", "click nextteam", "click buy", "click OK");
		Assert.False(Obj("notEnoughscr").activeSelf);
		Assert.Equal(5999, PlayerPrefs.GetInt("TOTAL SCORE:"));
		Assert.Equal(0, PlayerPrefs.GetInt("car1"));
	}

	[Fact]
	public void A_watched_video_unlocks_the_car_and_a_missed_one_locks_it()
	{
		PlayerPrefs.SetInt("TOTAL SCORE:", 100);
		// The rewarded video marks car1 owned and leaves the total at 100. Calling
		// ifVideoNotWatched afterwards clears ownership and shows buy again.
		Play("click playbtn", "click nextteam", "click buy", "click watchVideo");
		Assert.Contains("Ad shown: rewardedVideoZone", Log);
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal(100, PlayerPrefs.GetInt("TOTAL SCORE:"));
		Assert.True(Obj("play").activeSelf);
		Get<inappurchase>("inappurchase").ifVideoNotWatched();
		Assert.Equal(0, PlayerPrefs.GetInt("car1"));
		Assert.True(Obj("buy").activeSelf);
	}

	[Fact]
	public void Play_saves_the_shown_car_and_escape_goes_back()
	{
		PlayerPrefs.SetInt("car1", 1);
		string output = Play("click playbtn", "click nextteam", "click play");
		Assert.Contains("scene LevelSelect", output);
		Assert.Equal("car1", PlayerPrefs.GetString("SelectedPlayerCar"));
		Assert.EndsWith("scene MainMenu\n", Play("click playbtn", "key Escape"));
	}
}
