// One test a job of ../shared/JOBS.md, each through the host's scene for it.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact starts with Play.Boot, Play.Round or Play.Lay. These reset the prefs file, every
/// public field of mt and the captured console, so a fact reads only what it sets up itself. The
/// assembly attribute in Play stops the facts from running side by side on that shared static
/// state.
/// </summary>
public class JobTests
{
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	/// <summary>
	/// Every scene object carrying acv_back, in the order Engine.Scene yields them; facts index
	/// this array, so they depend on that order.
	/// </summary>
	static acv_back[] Panels { get { return Engine.Scene.Select(o => o.GetComponent<acv_back>()).Where(b => b != null).ToArray(); } }

	[Fact]
	public void Boot_sets_up_the_missions_and_opens_the_menu()
	{
		Play.Boot("acv_init");
		// Set after Boot has deleted the prefs file but before the first frame, so the first frame
		// reads it and only mission 3 comes out ended.
		PlayerPrefs.SetInt("acv_3", 1);
		Engine.Run(1);
		Assert.Equal(20, mt.mis.Length);
		Assert.Equal(new[] { 3 }, Enumerable.Range(0, 20).Where(i => mt.mis[i].ended));
		Assert.Contains("[ads] interstitial unit YOUR_ADMOB_UNIT_ID", Play.Output);
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void Column_spawns_turns_moves_and_lands_on_the_floor()
	{
		Play.Boot("game");
		Engine.Run(2);
		// D then A steps right and back, leaving the piece where it began; the fact only checks
		// that no exception was printed.
		Play.Key(KeyCode.D);
		Play.Key(KeyCode.A);
		Assert.DoesNotContain("[exception]", Play.Output);
		Engine.Run(58);
		GameObject piece = Play.Piece;
		Control_3bloc control = piece.GetComponent<Control_3bloc>();
		// A column's x maps to board column x + 3, so -1 is column 2; in RuleTests the walls hold
		// x between -3 and 3.
		Assert.Equal(-1f, piece.transform.position.x);
		int[] ids = control.pole3.Select(b => b.id).ToArray();
		Play.Key(KeyCode.W);
		// W turns the column by one, so pole3 goes from ids 0, 1, 2 to ids 1, 2, 0.
		Assert.Equal(new[] { ids[1], ids[2], ids[0] }, control.pole3.Select(b => b.id));
		Play.Key(KeyCode.A);
		Play.Key(KeyCode.S, 40);
		// One step left puts the piece at x -2, column 1, where it lands on the floor. Read bottom
		// up, the rows give ids[1], ids[2], ids[0], the turned pole3 order, so pole3[0] is the
		// lowest tile.
		Assert.EndsWith(string.Format(".{0}...../.{1}...../.{2}.....", ids[0], ids[2], ids[1]), Play.Ids);
	}

	[Fact]
	public void Row_lands_into_one_row_and_empties_the_board_with_no_room()
	{
		Play.Boot("game_hor");
		Engine.Run(2);
		Play.Key(KeyCode.D);
		Play.Key(KeyCode.A);
		Assert.DoesNotContain("[exception]", Play.Output);
		// While the game is paused, the piece's height must not change over 30 frames.
		Play.Tap("pause");
		float y = Play.Piece.transform.position.y;
		Engine.Run(30);
		Assert.Equal(y, Play.Piece.transform.position.y);
		Play.Tap("resume");
		Engine.Run(54);
		int[] ids = Play.Piece.GetComponent<Control_3bloc_hor>().pole3.Select(b => b.id).ToArray();
		Play.Key(KeyCode.D);
		Play.Key(KeyCode.S, 40);
		// A row's x gives the column of pole3[0] as x + 3, with the other tiles to its right: one
		// step right from -1 puts them in columns 3, 4 and 5 of the bottom row.
		Assert.EndsWith(string.Format("/...{0}{1}{2}.", ids[0], ids[1], ids[2]), Play.Ids);
		Engine.Run(1);
		// This Lay writes onto the running board without a new boot. It builds an eight-high
		// column of alternating 5 and 6 in column 2, which never matches and leaves no room for
		// the next piece, and the whole board comes out empty.
		Play.Lay("..5..../..6..../..5..../..6..../..5..../..6..../..5..../..6....");
		Play.Key(KeyCode.S, 30);
		Assert.DoesNotMatch("[^./]", Play.Ids);
		// The same case with column 3 filled, in a fresh game_hor run.
		Play.Lay("game_hor", "...5.../...6.../...5.../...6.../...5.../...6.../...5.../...6...");
		Play.Key(KeyCode.S, 30);
		Assert.DoesNotMatch("[^./]", Play.Ids);
		Play.Lay("game_hor", "5656565");
		Play.Key(KeyCode.S, 40);
		// The row lands on a full bottom row of alternating 5 and 6, in row 1 at columns 2 to 4,
		// and each of its three tiles has its Animator state integer set to 1.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { 2, 3, 4 }.Select(i => Play.Board.pole[i, 1].gbox.GetComponent<Animator>().integers["state"]));
	}

	[Fact]
	public void Three_of_a_colour_flash_and_clear_and_the_tiles_above_fall()
	{
		// The 3 sits on the leftmost of three 2s; once they clear, it falls to the bottom row.
		Play.Lay("game", "3....../222....");
		Engine.Run(15);
		Assert.Equal("damage", Play.Board.pole[1, 0].gbox.GetComponent<Animator>().trigger);
		Engine.Run(45);
		Assert.EndsWith("/......./3......", Play.Ids);
		// A three-tile clear gives 5 points, as in Clearing_scores_by_its_size.
		Assert.Equal(5, mt.score);
		Assert.Equal(3, mt.xBlock);
	}

	[Fact]
	public void Jewel_on_the_bottom_row_clears_its_colour_with_sparks()
	{
		Play.Lay("game", "1..8..1");
		// The jewel 8 sits between two 1s that it doesn't touch, yet all three go.
		Engine.Run(12);
		Assert.NotNull(GameObject.Find("spark"));
		Engine.Run(40);
		Assert.EndsWith("/.......", Play.Ids);
		Assert.Equal(3, mt.xKristal);
		Assert.Equal(20, mt.score);
	}

	[Fact]
	public void Full_energy_bar_clears_the_bottom_row()
	{
		// Alternating 1 and 2 never match, so this clear comes from the energy bar, which is
		// checked full right after Space.
		Play.Lay("game", "1212121");
		Play.Key(KeyCode.Space);
		Assert.True(Play.Board.fullenerbar);
		Engine.Run(90);
		Assert.EndsWith("/.......", Play.Ids);
		Assert.Equal(1, mt.xmana);
	}

	[Fact]
	public void Score_text_counts_up_in_steps_of_five()
	{
		Play.Boot("game");
		Engine.Run(1);
		mt.score = 12;
		var shown = Enumerable.Range(0, 4).Select(i => { Engine.Frame(); return Text("score"); }).ToArray();
		// The shown score climbs by 5 a frame from 0 and stops at the real score: 5, 10, then 12
		// rather than 15, and it stays at 12.
		Assert.Equal(new[] { "5", "10", "12", "12" }, shown);
	}

	[Fact]
	public void Column_with_no_room_ends_the_round()
	{
		Play.Round("game");
		// The same unmatched column as in the row fact, laid after a full round start. The blocked
		// spawn sets gameover and empties the board, and 100 frames later the results scene is
		// loaded.
		Play.Lay("..5..../..6..../..5..../..6..../..5..../..6..../..5..../..6....");
		Play.Key(KeyCode.S, 40);
		Assert.True(mt.gameover);
		Assert.DoesNotMatch("[^./]", Play.Ids);
		Engine.Run(100);
		Assert.Equal("acv_finish", Application.loadedLevelName);
	}

	[Fact]
	public void Pause_stops_the_fall_and_its_buttons_resume_replay_and_leave()
	{
		Play.Boot("game");
		Engine.Run(2);
		Play.Tap("pause");
		Assert.True(mt.pause);
		Assert.NotNull(GameObject.Find("resume"));
		// The rotate button is absent while paused and comes back after replay.
		Assert.Null(GameObject.Find("rotate"));
		float y = Play.Piece.transform.position.y;
		Engine.Run(30);
		Assert.Equal(y, Play.Piece.transform.position.y);
		Play.Tap("resume");
		Assert.False(mt.pause);
		// Tap runs two frames, which is enough for the resumed piece to drop below its paused
		// height.
		Assert.True(Play.Piece.transform.position.y < y);
		Play.Tap("pause");
		mt.score = 40;
		// Replay restarts the round: the score set to 40 reads 0 and pause is off.
		Play.Tap("replay");
		Assert.Equal(0, mt.score);
		Assert.False(mt.pause);
		Assert.NotNull(GameObject.Find("rotate"));
		Play.Tap("pause");
		Play.Tap("menu");
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void Round_start_resets_the_counters_loads_an_ad_and_signs_in()
	{
		Play.Boot("game");
		// These are set after Boot but before the first frame, so the zeros seen afterwards come
		// from the round start itself.
		mt.score = 30;
		mt.x5 = 2;
		mt.pause = true;
		Engine.Run(1);
		Assert.Equal(0, mt.score + mt.x5);
		Assert.False(mt.pause);
		Assert.Contains("[ads] load interstitial", Play.Output);
		Assert.True(mt.auth);
	}

	[Fact]
	public void Missions_before_the_round_are_the_first_three_unfinished()
	{
		Play.Boot("acv_init");
		// With missions 0 and 2 done, the first three unfinished are 1, 3 and 4, so the second
		// panel shows mission 3.
		PlayerPrefs.SetInt("acv_0", 1);
		PlayerPrefs.SetInt("acv_2", 1);
		Engine.Run(1);
		Play.Go("acv_pre3");
		Engine.Run(2);
		Assert.Equal(new[] { 1, 3, 4 }, Panels.Select(p => p.id));
		Assert.Equal("3 blocks x5", Panels[1].header.text);
	}

	[Fact]
	public void Results_check_the_missions_count_up_and_keep_the_best_score()
	{
		Play.Round("game");
		mt.score = 1200;
		Play.Go("acv_finish");
		Engine.Run(1);
		// One frame in, the shown score is still counting up towards 1200; 100 frames later it has
		// reached it.
		Assert.Equal("Score:13", Text("score"));
		Engine.Run(100);
		// Mission 0, shown in game as 1000 score, is done by 1200 and mission 1 is not, so only
		// the first panel gets the ok trigger.
		Assert.Equal(1, PlayerPrefs.GetInt("acv_0"));
		Assert.Equal(0, PlayerPrefs.GetInt("acv_1"));
		Assert.Equal("Score:1200", Text("score"));
		Assert.Equal(new[] { "ok", null, null }, Panels.Select(p => p.GetComponent<Animator>().trigger));
		// The boot emptied the prefs, so 1200 is a new best: it is saved, the best score sign
		// appears and the score goes to the leaderboard.
		Assert.Equal(1200, PlayerPrefs.GetInt("bestscore"));
		Assert.NotNull(GameObject.Find("best score"));
		Assert.Contains("[leaderboard] YOUR_LEADERBOARD_ID got 1200", Play.Output);
	}

	[Fact]
	public void Mission_list_shows_all_and_scrolls_within_bounds()
	{
		Play.Boot("acv_init");
		PlayerPrefs.SetInt("acv_5", 1);
		Engine.Run(1);
		Play.Go("acv");
		Engine.Run(150);
		Assert.Equal(20, Panels.Length);
		Assert.Equal(new[] { 5 }, Panels.Where(p => p.GetComponent<Animator>().trigger == "ok").Select(p => p.id));
		Transform cam = Camera.main.transform;
		// Dragging the pointer up 800 pixels moves the camera down 10 units. A second drag stops
		// at -19 instead of -20, the lowest it goes, and two drags back would reach +1 but stop at
		// 0.
		Drag(100, 900);
		Assert.Equal(-10f, cam.position.y, 3);
		Drag(100, 900);
		Assert.Equal(-19f, cam.position.y, 3);
		Drag(900, 100);
		Drag(900, 100);
		Assert.Equal(0f, cam.position.y);
	}

	/// <summary>
	/// Presses at x 320 for one frame, moves the pointer and holds for two more frames, then
	/// releases with one frame for the release to register.
	/// </summary>
	static void Drag(float fromY, float toY)
	{
		Input.mousePosition = new Vector3(320, fromY, 0);
		Input.Hold(KeyCode.Mouse0, true);
		Engine.Run(1);
		Input.mousePosition = new Vector3(320, toY, 0);
		Engine.Run(2);
		Input.Hold(KeyCode.Mouse0, false);
		Engine.Run(1);
	}

	[Fact]
	public void In_game_missions_show_three_and_are_marked_done()
	{
		Play.Boot("game_hor");
		Engine.Run(1);
		// Before any change, the three lines show missions 0, 1 and 2.
		Assert.Equal("1000 score|10 x4 block|3000 score", Text("mission1") + "|" + Text("mission2") + "|" + Text("mission3"));
		mt.x4 = 10;
		Engine.Run(2);
		Assert.True(mt.mis[1].ended);
		// Reaching x4 = 10 ends mission 1, and the lines close up to show the next unfinished
		// missions, 3000 and then 4000 score.
		Assert.Equal("1000 score|3000 score|4000 score", Text("mission1") + "|" + Text("mission2") + "|" + Text("mission3"));
	}

	[Fact]
	public void Menu_buttons_open_scenes_url_leaderboard_ads_and_exit()
	{
		Play.Round("acv_finish");
		// With auth set, leaving the results also posts the score, which is 0 here because the
		// round scored nothing.
		mt.auth = true;
		Play.Tap("menu");
		Assert.Contains("[ads] show interstitial", Play.Output);
		Assert.Contains("[leaderboard] YOUR_LEADERBOARD_ID got 0", Play.Output);
		Assert.Equal("main", Application.loadedLevelName);
		Play.Tap("more games");
		Assert.Contains("[url] https://example.com/more-games", Play.Output);
		Play.Tap("leaderboard");
		Assert.Contains("[leaderboard] YOUR_LEADERBOARD_ID best ", Play.Output);
		Play.Tap("missions");
		Assert.Equal("acv", Application.loadedLevelName);
		Play.Tap("back");
		Play.Tap("play");
		// Play leads to acv_pre3, the missions shown before a round.
		Assert.Equal("acv_pre3", Application.loadedLevelName);
		Play.Go("main");
		Play.Tap("exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Sound_switch_turns_sound_off_and_on_and_lasts_to_the_next_run()
	{
		Play.Boot("main");
		Engine.Run(1);
		Assert.Equal(1f, AudioListener.volume);
		Play.Tap("sound");
		Assert.Equal(0f, AudioListener.volume);
		// keepPrefs keeps the prefs file, so the saved switch makes the new run start muted, with
		// the mute sprite.
		Play.Boot("main", keepPrefs: true);
		Engine.Run(1);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("mute", GameObject.Find("sound").GetComponent<SpriteRenderer>().sprite.name);
		Play.Tap("sound");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("sound on", GameObject.Find("sound").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void Logo_stays_three_seconds_on_the_first_run_only_and_widget_buttons_work()
	{
		Play.Boot("main");
		// 175 and 185 frames bracket frame 180 from either side: the logo is still up at the first
		// and gone by the second.
		Engine.Run(175);
		Assert.NotNull(GameObject.Find("logo"));
		Engine.Run(10);
		Assert.Null(GameObject.Find("logo"));
		// The widget stub keeps its first-run flag in PlayerPrefs, so with prefs kept this run is
		// not the first and no logo appears.
		Play.Boot("main", keepPrefs: true);
		Engine.Run(1);
		Assert.Null(GameObject.Find("logo"));
		Play.Tap(new Vector3(50, 945, 0));
		Play.Tap(new Vector3(160, 945, 0));
		// The first tap shows widget kind 1 with empty text and the second hides it. Carriage
		// returns are stripped so the line break matches whatever Console.WriteLine ends lines
		// with.
		Assert.Contains("[widget] show 1 \n[widget] hide", Play.Output.Replace("\r", ""));
	}

	[Fact]
	public void Screen_fitting_sizes_the_camera_scales_the_logo_and_places_at_anchors()
	{
		Play.Boot("main");
		Screen.width = 480;
		Engine.Run(1);
		// A 480-pixel-wide screen gives an orthographic size of 8.
		Assert.Equal(8f, Camera.main.orthographicSize);
		Screen.width = 640;
		Engine.Run(2);
		// At 640 pixels wide, the logo is scaled to 512 pixels across.
		Assert.Equal(512f, PreviewScreenUtil.getObjectBounds(GameObject.Find("logo")).width, 2);
		Assert.Equal("UI", GameObject.Find("title").GetComponent<Renderer>().sortingLayerName);
		GameObject title = GameObject.Find("title");
		title.ScreenPlacement(ScreenPosition.UpperRight, new Vector2(10, 20));
		// The upper-right anchor puts the title 10 pixels in from the right edge of the 640-wide
		// screen: 640 - 10 = 630.
		Assert.Equal(new Vector3(630, 940, 10), Camera.main.WorldToScreenPoint(title.transform.position));
	}

	[Fact]
	public void Effects_flash_and_fade_sparks_cycle_and_go_and_blasts_fly_to_a_target()
	{
		Play.Lay("game", "222....");
		Engine.Run(29);
		SpriteRenderer overlay = GameObject.Find("overlay").GetComponent<SpriteRenderer>();
		// 29 frames after three 2s are laid, the overlay is nearly opaque and a blast exists.
		// Twenty frames later the overlay has faded and the blast is nearer its target by summed x
		// and y distance.
		Assert.True(overlay.color.a > 0.9f);
		boom blast = GameObject.Find("boom").GetComponent<boom>();
		Vector3 start = blast.transform.position, target = blast.target.transform.position;
		Engine.Run(20);
		Assert.True(overlay.color.a < 0.8f);
		Vector3 now = blast.transform.position;
		Assert.True(System.Math.Abs(now.x - target.x) + System.Math.Abs(now.y - target.y) < System.Math.Abs(start.x - target.x) + System.Math.Abs(start.y - target.y));
		// A spark made straight from the board's prefab swaps its LineRenderer material between
		// frames and is gone 30 frames later.
		GameObject line = (GameObject)Object.Instantiate(Play.Board.spark, Vector3.zero, new Quaternion());
		Engine.Run(1);
		Material first = line.GetComponent<LineRenderer>().material;
		Engine.Run(2);
		Assert.NotSame(first, line.GetComponent<LineRenderer>().material);
		Engine.Run(30);
		Assert.Null(GameObject.Find("spark"));
	}

	[Fact]
	public void Analytics_connects_once_with_the_component_settings()
	{
		Play.Boot("main");
		CGoogleAnalytics component = GameObject.Find("analytics").GetComponent<CGoogleAnalytics>();
		GoogleAnalyticsForApps analytics = component.analytics;
		// Reading the property twice gives the same instance, so the connection is made once and
		// then kept.
		Assert.Same(analytics, component.analytics);
		Assert.Equal("UA-0000000-1|Falling blocks|0.0.1", analytics.profileId + "|" + analytics.appName + "|" + analytics.appVersion);
	}
}
