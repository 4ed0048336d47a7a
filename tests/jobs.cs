/*
 * xUnit tests that drive the game through host.run one command at a time and read the screens host
 * prints. The constructor runs before each test: it resets the stored prefs, rewarded-ad readiness
 * and time scale, then starts again at car selection. play sends each line to host.run and returns
 * only what the last line printed. shown looks in that text for an active object. Tests run one at
 * a time because host, the scene list and these settings are all static state shared by the
 * process.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test drives the console host with the README's commands, as a player would.
public class jobs {
	public jobs () {
		// Unlocks (u1, u2) and stage records (l1 and on) begin unset, so every car and stage after
		// the first starts locked.
		PlayerPrefs.DeleteAll ();
		// Rewarded ads begin unavailable; a test that needs one sets ready and result itself.
		Advertisement.ready = false;
		Time.timeScale = 1;
		Console.SetOut (TextWriter.Null);
		host.start ();
	}

	// What the last of the lines printed.
	static string play (params string[] lines) {
		var output = new StringWriter ();
		foreach (var line in lines) {
			// Each line gets a fresh writer, so earlier lines' output is dropped: play("next",
			// "select") returns only the select screen. With no lines, the result is empty.
			output = new StringWriter ();
			Console.SetOut (output);
			host.run (line);
		}
		return output.ToString ();
	}

	/// <summary>
	/// The name must follow the two-space indent and end at a space or line end. So "wheel" misses
	/// "  burstwheel", "backcam" misses "  backcamclose", and the "== " header never matches.
	/// host.show prints only active objects, so a match means shown.
	/// </summary>
	static bool shown (string screen, string name) => Regex.IsMatch (screen, "^  " + Regex.Escape (name) + "( |$)", RegexOptions.Multiline);

	[Fact]
	public void car_selection_follows_the_locks () {
		var s = play ("next");
		Assert.True (shown (s, "car2") && shown (s, "cl1") && shown (s, "prebtn"));
		Assert.False (shown (s, "selectbtn"));
		s = play ("next");
		Assert.True (shown (s, "car3") && shown (s, "cl2"));
		Assert.False (shown (s, "nxtbtn") || shown (s, "selectbtn") || shown (s, "cl1"));
		// The unlocks are written straight to the prefs, and the screen shows them at the next
		// command.
		PlayerPrefs.SetInt ("u1", 1);
		PlayerPrefs.SetInt ("u2", 1);
		s = play ("previous");
		Assert.True (shown (s, "car2") && shown (s, "selectbtn") && shown (s, "nxtbtn"));
		Assert.False (shown (s, "cl1") || shown (s, "cl2"));
		s = play ("next");
		Assert.True (shown (s, "car3") && shown (s, "selectbtn"));
		Assert.False (shown (s, "cl2"));
		// From car3, two presses of previous reach car1, where the previous button hides.
		s = play ("previous", "previous");
		Assert.True (shown (s, "car1") && shown (s, "selectbtn"));
		Assert.False (shown (s, "prebtn") || shown (s, "car2"));
	}

	[Fact]
	public void the_chosen_car_is_driven () {
		// u1 is what opens the second car, so select there is accepted.
		PlayerPrefs.SetInt ("u1", 1);
		Assert.Contains ("== controlselection", play ("next", "select"));
		Assert.True (Car.c2 && !Car.c1 && !Car.c3);
		// Stage 1 needs no record, and only pcar2 of the three cars appears.
		var s = play ("tilt", "stage 1");
		Assert.True (shown (s, "pcar2"));
		Assert.False (shown (s, "pcar1") || shown (s, "pcar3"));
	}

	[Fact]
	public void a_finished_rewarded_ad_unlocks_the_car_on_screen () {
		// With ready false, the rewarded ad swaps adpanel for badnetpanel; cross then closes it.
		Assert.True (shown (play ("next", "showadpanel"), "adpanel"));
		var s = play ("ShowRewardedAd");
		Assert.True (shown (s, "badnetpanel"));
		Assert.False (shown (s, "adpanel"));
		Assert.False (shown (play ("cross"), "badnetpanel"));
		Advertisement.ready = true;
		// A skipped ad leaves car2 locked.
		Advertisement.result = ShowResult.Skipped;
		Assert.True (shown (play ("ShowRewardedAd"), "cl1"));
		Advertisement.result = ShowResult.Finished;
		// A finished ad on car3 stores u2, opens that car on screen at once and leaves u1 at 0.
		s = play ("next", "ShowRewardedAd");
		Assert.True (shown (s, "selectbtn"));
		Assert.False (shown (s, "cl2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("u2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("u1"));
	}

	[Theory]
	[InlineData ("tilt", true, false)]
	[InlineData ("uibtn", false, false)]
	[InlineData ("steering", false, true)]
	public void steering_mode_sets_the_car_controller (string mode, bool tilt, bool wheel) {
		// Each flag starts opposite its expected value, so the asserts prove that the mode wrote
		// both flags.
		RCC_Settings.Instance.useAccelerometerForSteering = !tilt;
		RCC_Settings.Instance.useSteeringWheelForSteering = !wheel;
		Assert.Contains ("== levelselection", play ("select", mode));
		Assert.Equal (tilt, RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.Equal (wheel, RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void a_stage_opens_once_the_one_before_is_recorded () {
		// Without l1, stage 2 stays on level selection with lock2 showing.
		var s = play ("select", "tilt", "stage 2");
		Assert.Contains ("== levelselection", s);
		Assert.True (shown (s, "lock2"));
		Assert.Contains ("== gameplay", play ("stage 1"));
		play ("hit player boundry");
		// After a lost run, l1 is set by hand. Next on the fail screen reopens level selection
		// with only lock2 gone.
		PlayerPrefs.SetInt ("l1", 1);
		s = play ("next");
		Assert.False (shown (s, "lock2"));
		Assert.True (shown (s, "lock3"));
		s = play ("stage 2");
		Assert.True (shown (s, "level2"));
		Assert.False (shown (s, "level1"));
		Assert.True (levelselection.lvl2 && !levelselection.lvl1);
	}

	[Fact]
	public void a_stage_sets_up_its_route_time_and_patrols () {
		// Recording stage 9 opens stage 10.
		PlayerPrefs.SetInt ("l9", 1);
		var s = play ("select", "tilt", "stage 10");
		foreach (var name in new [] { "level10", "scene", "bridge", "waypoint10" }) Assert.True (shown (s, name), name);
		Assert.False (shown (s, "city") || shown (s, "level1") || shown (s, "waypoint1") || shown (s, "backcam"));
		// The timer shows whole seconds: 79 prints as 79/60 = 1 and 79 % 60 = 19. So the countdown
		// read between 79 and 80 seconds once the stage had started.
		Assert.Contains ("  timer \"1:19\"", s);
		Assert.Contains ("  policecar1 at (-229.7, 68.02, 111.9)", s);
		Assert.Contains ("  policecar4 at (-258.8, 68.02, 108.6)", s);
	}

	[Fact]
	public void reaching_the_finish_completes_and_records_the_stage () {
		var s = play ("select", "tilt", "stage 1", "enter player finish");
		Assert.True (shown (s, "finishcam"));
		Assert.False (shown (s, "rcccam") || shown (s, "policecar1") || shown (s, "policecar4"));
		// wait 1.4 plays 70 frames of 0.02 s and the result is still pending; 10 more frames bring
		// it.
		Assert.Contains ("== gameplay", play ("wait 1.4"));
		s = play ("wait 0.2");
		Assert.Contains ("AdsManager.ShowLevelPauseCompleteQuitAds levelcomplete", s);
		Assert.True (shown (s, "complete"));
		Assert.False (shown (s, "fail"));
		Assert.Equal (1, PlayerPrefs.GetInt ("l1"));
	}

	[Theory]
	[InlineData ("hit player boundry")]
	[InlineData ("enter player boundery")]
	public void the_edge_fails_the_run (string touch) {
		// The boundary reacts to a collision under one tag spelling and to a trigger entry under
		// the other. host tags both.
		var s = play ("select", "tilt", "stage 1", touch);
		Assert.Contains ("AdsManager.ShowLevelPauseCompleteQuitAds levelFailed", s);
		Assert.True (shown (s, "fail"));
		Assert.False (shown (s, "complete"));
	}

	[Fact]
	public void a_spike_bursts_the_wheel_and_fails_the_run () {
		var s = play ("select", "tilt", "stage 1", "hit player spike");
		Assert.True (shown (s, "busted") && shown (s, "burstwheel") && shown (s, "burstcam"));
		Assert.False (shown (s, "wheel") || shown (s, "spike") || shown (s, "rcccam"));
		Assert.Contains ("  player kinematic", s);
		// After the spike, the fail screen comes between 0.4 and 0.6 seconds later.
		Assert.Contains ("== gameplay", play ("wait 0.4"));
		Assert.True (shown (play ("wait 0.2"), "fail"));
	}

	[Fact]
	public void a_patrol_car_busts_the_run_and_the_next_starts_clear () {
		// policecar4 gets OnCollisionEnter from an object tagged Player, so AIcollision fails the
		// run at once.
		Assert.True (shown (play ("select", "tilt", "stage 1", "hit policecar4 player"), "fail"));
		Assert.True (AIcollision.kinemetic);
		// The restarted run's player has no kinematic line, so the bust's flag doesn't carry into
		// it.
		Assert.DoesNotContain ("kinematic", play ("restart"));
		// This run completes rather than fails because AIcollision.Start clears fail as the patrol
		// cars start.
		var s = play ("enter player finish", "wait 1.6");
		Assert.True (shown (s, "complete"));
		Assert.False (shown (s, "fail"));
	}

	[Fact]
	public void the_run_is_lost_when_the_countdown_ends () {
		// wait 89 plays 4450 frames; stage 1's countdown is at zero by then, and the fail screen
		// follows within 1.1 s.
		Assert.Contains ("  timer \"0:00\"", play ("select", "tilt", "stage 1", "wait 89"));
		Assert.True (shown (play ("wait 1.1"), "fail"));
	}

	[Fact]
	public void route_hints_show_the_way () {
		var s = play ("select", "tilt", "stage 1", "enter player des1");
		Assert.True (shown (s, "dest1"));
		Assert.False (shown (s, "wrongdir"));
		Assert.True (shown (play ("enter player wrong"), "wrongpanel"));
		// The wrong-way panel is still up after 0.4 s and gone by 0.5 s.
		Assert.True (shown (play ("wait 0.4"), "wrongpanel"));
		Assert.False (shown (play ("wait 0.1"), "wrongpanel"));
	}

	[Fact]
	public void trucks_are_cleared_from_the_road () {
		play ("select", "tilt", "stage 1");
		// Each truck is checked on the screen printed right after its own trigger entry.
		foreach (var truck in new [] { "truck1", "truck2", "truck3", "truck4" }) Assert.False (shown (play ("enter player " + truck), truck), truck);
	}

	[Fact]
	public void the_rear_camera_turns_on_and_off () {
		var s = play ("select", "tilt", "stage 1", "backcamfunctionactive");
		Assert.True (shown (s, "backcam") && shown (s, "backcamclose"));
		Assert.False (shown (s, "backcamactive"));
		s = play ("backcamfunctionclose");
		Assert.False (shown (s, "backcam") || shown (s, "backcamclose"));
		Assert.True (shown (s, "backcamactive"));
	}

	[Fact]
	public void pause_resume_restart_and_home () {
		// 0.01 scales each frame's deltaTime and so slows coroutine waits; resume and restart put
		// it back to 1.
		var s = play ("select", "tilt", "stage 1", "pause");
		Assert.Equal (0.01f, Time.timeScale);
		Assert.True (shown (s, "pausepanel"));
		Assert.Contains ("AdsManager.ShowLevelPauseCompleteQuitAds Pause", s);
		Assert.False (shown (play ("resume"), "pausepanel"));
		Assert.Equal (1, Time.timeScale);
		s = play ("pause", "restart");
		Assert.Equal (1, Time.timeScale);
		Assert.True (shown (s, "level1"));
		Assert.False (shown (s, "pausepanel"));
		Assert.Contains ("== loading", play ("home"));
	}

	[Fact]
	public void the_result_screen_leads_on () {
		play ("select", "tilt", "stage 1", "hit player boundry");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME", play ("rate"));
		// From the fail screen, restart replays stage 1, next goes to level selection and home
		// goes to loading.
		Assert.True (shown (play ("restart"), "level1"));
		Assert.Contains ("== levelselection", play ("hit player boundry", "next"));
		Assert.Contains ("== loading", play ("stage 1", "hit player boundry", "home"));
	}

	[Fact]
	public void the_siren_lights_alternate () {
		var s = play ("select", "tilt", "stage 1");
		// host names each siren light after its car, so "policecar4.BlueLight" is a field of that
		// car's Siren. The lights swap about every 0.3 s.
		Assert.True (shown (s, "policecar4.BlueLight"));
		Assert.False (shown (s, "policecar4.RedLight"));
		s = play ("wait 0.3");
		Assert.True (shown (s, "policecar4.RedLight"));
		Assert.False (shown (s, "policecar4.BlueLight"));
		Assert.True (shown (play ("wait 0.3"), "policecar4.BlueLight"));
	}

	[Fact]
	public void a_patrol_car_turns_the_barrier_into_a_trigger () {
		// Only a patrol car turns the barrier into a trigger; the player's hit leaves it solid.
		Assert.False (shown (play ("select", "tilt", "stage 1", "hit barrier player"), "barrier trigger"));
		Assert.True (shown (play ("hit barrier policecar6"), "barrier trigger"));
	}

	[Fact]
	public void back_leaves_with_the_back_press_ad () {
		// Each back goes one screen earlier, level selection to controls to cars to main menu.
		// Each one logs the back-press ad with the LevelSelectionBack setting.
		var s = play ("select", "tilt", "back");
		Assert.Contains ("== controlselection", s);
		Assert.Contains ("AdsManager.ShowBackPressAds LevelSelectionBack", s);
		s = play ("back");
		Assert.Contains ("== carselection", s);
		Assert.Contains ("AdsManager.ShowBackPressAds LevelSelectionBack", s);
		s = play ("back");
		Assert.Contains ("== mainmenu", s);
		Assert.Contains ("AdsManager.ShowBackPressAds LevelSelectionBack", s);
	}
}
