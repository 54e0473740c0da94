/*
 * Drives the level select screen and the shared Level scene through scripted steps, then checks
 * scene loads, object placement and visibility, time scale, PlayerPrefs and the log. Play takes
 * text commands such as click, touch, wait and show, or Action delegates run mid-script, and
 * returns the printed output. ToLevel starts a script inside the named level, so each test only
 * adds the steps after that point.
 */
using System;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : GameTest
{
	[Fact]
	public void A_level_button_loads_its_scene_with_its_arguments()
	{
		string output = Play(ToLevel("Level 5"));
		Assert.EndsWith("scene Level\n", output);
		Assert.Equal("L5", MadLevel.arguments);
		Assert.Equal(4, Get<Gameplay>("truck").q);
	}

	[Fact]
	public void An_unknown_level_logs_an_error_and_stays()
	{
		// The Action calls the loader directly with a name that no button has; after the 0.1
		// second wait, show must still report LevelSelect, and the error must appear in the log.
		string output = Play("click playbtn", "click play", (Action)(() => MadLevel.LoadLevelByName("Level 99")), "wait 0.1", "show");
		Assert.Contains("Error: Level not found: Level 99", Log);
		Assert.Contains("scene LevelSelect,", output);
	}
}

public class LevelTests : GameTest
{
	static Gameplay Truck { get { return Get<Gameplay>("truck"); } }

	[Fact]
	public void Set_up_places_the_truck_spots_and_persons_and_the_chosen_tractor()
	{
		// Owning car1 lets nextteam pick the second car, so index 1 of tractor and maps must be
		// active and index 0 hidden.
		PlayerPrefs.SetInt("car1", 1);
		Play("click playbtn", "click nextteam", "click play", "click Level 2");
		Assert.Equal(new Vector3(50, 0, 0), Obj("truck").transform.position);
		Assert.Equal(15, Obj("truck").transform.eulerAngles.y);
		Assert.Equal(2, Truck.q);
		Assert.Equal(new Vector3(30, 0, 100), Obj("startpark[0]").transform.position);
		Assert.Equal(90, Obj("startpark[0]").transform.eulerAngles.z);
		Assert.Equal(new Vector3(100, 0, 200), Obj("endpark[0]").transform.position);
		Assert.Equal(new Vector3(100, 0, 300), Obj("civilians[2]").transform.position);
		Assert.Equal(350, Obj("civilians[2]").transform.eulerAngles.z);
		Assert.True(Obj("formanimals[2]").activeSelf && Obj("startpark[0]").activeSelf);
		Assert.True(Obj("tractor[1]").activeSelf && Obj("maps[1]").activeSelf);
		Assert.False(Obj("tractor[0]").activeSelf || Obj("maps[0]").activeSelf);
	}

	[Fact]
	public void A_one_trip_level_is_won_after_pickup_and_drop_off()
	{
		Play(ToLevel("Level 1", "touch truck startpark[0]"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("truck").constraints);
		Assert.True(Obj("animcam[0]").activeSelf && Obj("civilians[0]").activeSelf);
		Assert.False(Obj("truckcam").activeSelf || Obj("startpark[0]").activeSelf);
		string output = Play(ToLevel("Level 1", "touch truck startpark[0]", "wait 2", "show",
			"touch truck endpark[0]", "wait 2", "show", "wait 2.1", "show"));
		// Element 0 is the text before the first show, so shows[1], shows[2] and shows[3] are the
		// snapshots taken 2, 4 and 6.1 seconds after the first touch.
		var shows = output.Split("> show");
		Assert.Contains("caranimals[0]", shows[1]);
		Assert.Contains("endpark[0]", shows[1]);
		Assert.Contains("truckcam", shows[1]);
		Assert.Contains("lastanimcam[4]", shows[2]);
		Assert.DoesNotContain("success", shows[2]);
		Assert.Contains("scene Level, time scale 0,", shows[3]);
		Assert.Contains("TotalScore \"1300\"", shows[3]);
		Assert.Equal(1300, PlayerPrefs.GetInt("TOTAL SCORE:"));
	}

	[Fact]
	public void A_reversed_two_trip_level_goes_through_both_pairs_of_spots()
	{
		string output = Play(ToLevel("Level 10", "show", "touch truck startpark[0]", "wait 2", "touch truck endpark[0]", "wait 2", "show",
			"touch truck startpark[1]", "wait 2", "touch truck endpark[1]", "wait 2", "show"));
		var shows = output.Split("> show");
		Assert.Contains("formanimals[13]", shows[1]);
		Assert.Contains("startpark[1]", shows[2]);
		Assert.Contains("animals[11]", shows[2]);
		Assert.DoesNotContain("lastanimcam[6]", shows[2]);
		Assert.Contains("lastanimcam[5]", shows[3]);
		Assert.Equal(5, Truck.q);
		Assert.True(Get<Popwindows>("Popwindows").gameEnd);
	}

	[Fact]
	public void Hitting_an_enemy_fails_the_level()
	{
		Play(ToLevel("Level 3", "touch truck Enemy"));
		Assert.True(Obj("fail").activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void An_empty_health_bar_fails_the_level()
	{
		// Health drains with time alone: after 165 seconds half the bar is left and the level has
		// not failed. The separate script waits 331 seconds, after which the level has failed and
		// pausebtn is disabled.
		Play(ToLevel("Level 4", "wait 165"));
		Assert.Equal(0.5f, Get<Image>("Health").fillAmount, 2);
		Assert.False(Obj("fail").activeSelf);
		Play(ToLevel("Level 4", "wait 331"));
		Assert.True(Obj("fail").activeSelf);
		Assert.False(Get<Button>("pausebtn").interactable);
	}

	[Fact]
	public void Running_out_of_time_stops_the_level_at_a_fifth_of_the_speed()
	{
		// With myTimer set to 1, a wait of 1.1 seconds runs it out: it stops at 0, time scale
		// drops to 0.2, the truck freezes and fail stays hidden.
		Play(ToLevel("Level 4", (Action)(() => Get<Popwindows>("Popwindows").myTimer = 1), "wait 1.1"));
		Assert.Equal(0, Get<Popwindows>("Popwindows").myTimer);
		Assert.Equal(0.2f, Time.timeScale);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("truck").constraints);
		Assert.False(Obj("fail").activeSelf);
	}

	/// <summary>
	/// Each row starts from a saved total of 100, so the bonus is the rise in the total: 200 gives
	/// 1300, 150 gives 1200, 149 gives 1100, 50 gives 1000, 25 gives 900 and 24 gives 850, which
	/// shows that 150 and 25 are inclusive thresholds.
	/// </summary>
	[Theory]
	[InlineData(200, 1300)]
	[InlineData(150, 1200)]
	[InlineData(149, 1100)]
	[InlineData(50, 1000)]
	[InlineData(25, 900)]
	[InlineData(24, 850)]
	public void A_win_adds_the_time_bonus(float secondsLeft, int bonus)
	{
		PlayerPrefs.SetInt("TOTAL SCORE:", 100);
		Play(ToLevel("Level 1", (Action)(() => Get<Popwindows>("Popwindows").myTimer = secondsLeft),
			(Action)(() => Truck.q = -3), "wait 2.1", "show"));
		Assert.Equal(100 + bonus, PlayerPrefs.GetInt("TOTAL SCORE:"));
		Assert.Equal((100 + bonus).ToString(), Get<Text>("cash").text);
		Assert.True(Obj("success").activeSelf);
	}

	[Fact]
	public void Pause_stops_time_and_resume_goes_on()
	{
		// About 0.2 seconds after pausebtn, time scale is still 1 although the pause window is
		// open. In the second script, pausebtn can no longer be clicked after 0.3 seconds, and
		// resume restores the scale to 1 and enables the button again.
		Play(ToLevel("Level 1", "click pausebtn", "wait 0.2"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("pause").activeSelf);
		string output = Play(ToLevel("Level 1", "click pausebtn", "wait 0.3", "click pausebtn", "click resume"));
		Assert.Contains("no active button pausebtn", output);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Obj("pause").activeSelf);
		Assert.True(Get<Button>("pausebtn").interactable);
	}

	[Fact]
	public void Restart_reloads_the_same_level()
	{
		string output = Play(ToLevel("Level 1", "touch truck startpark[0]", "click pausebtn", "wait 0.3", "click restart", "wait 2.1"));
		Assert.EndsWith("scene Level\n", output);
		Assert.Equal(2, Truck.q);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Interstitial: AdMob", Log);
	}

	[Fact]
	public void Back_and_menu_go_to_the_main_menu()
	{
		Assert.EndsWith("scene MainMenu\n", Play(ToLevel("Level 1", "touch truck Enemy", "click menu")));
		// After the win, back still shows the Level scene at 1.9 seconds, and the main menu has
		// loaded by the end of the following 0.2 seconds.
		string output = Play(ToLevel("Level 1", (Action)(() => Truck.q = -3), "wait 2.1", "click back", "wait 1.9", "show", "wait 0.2"));
		Assert.Contains("scene Level,", output.Split("> show")[1]);
		Assert.EndsWith("scene MainMenu\n", output);
	}

	[Fact]
	public void Next_marks_the_level_completed_and_loads_the_next_one()
	{
		string output = Play(ToLevel("Level 6", (Action)(() => Truck.q = -3), "wait 2.1", "click next", "wait 4"));
		Assert.Contains("Interstitial: Unity Ads", Log);
		Assert.Equal(1, PlayerPrefs.GetInt("Level 6_completed"));
		Assert.EndsWith("scene Level\n", output);
		Assert.Equal("L7", MadLevel.arguments);
	}

	[Fact]
	public void Next_after_the_last_level_goes_to_level_select()
	{
		// Level 22 is still marked completed, but next falls back to LevelSelect.
		string output = Play(ToLevel("Level 22", (Action)(() => Truck.q = -3), "wait 2.1", "click next", "wait 4"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level 22_completed"));
		Assert.EndsWith("scene LevelSelect\n", output);
	}

	[Fact]
	public void Rate_opens_the_store_and_the_mega_offer_close_shows_fail()
	{
		// At the start of the level, closing the mega offer opens the fail window, where Rate is
		// not an active button. On the win screen, Rate opens the store page for PACKAGE_NAME.
		string output = Play(ToLevel("Level 1", "click megaOfferClose", "click Rate"));
		Assert.True(Obj("fail").activeSelf);
		Assert.Contains("no active button Rate", output);
		output = Play(ToLevel("Level 1", (Action)(() => Truck.q = -3), "wait 2.1", "click Rate"));
		Assert.EndsWith("OpenURL: market://details?id=" + allAds.PACKAGE_NAME + "\n", output);
	}
}
