// The rules the jobs rest on: matching, scoring, jewels, moves, landing, spawn tiers, missions
// and the best score.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each theory lays tiles with Play.Lay and reads them back with Play.Ids, whose rows run top down,
/// so EndsWith checks the bottom rows of the board.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Cases: three in a row; three in a column; a rising and a falling diagonal of 1s that clear
	/// while the 5s and 6 beside them stay; a 7 between two 1s that clears with them; two 1s and an
	/// 8 above a full unmatched row, where the 1s go and the 8 stays; and two alternating rows that
	/// stay, since no line of three alike fits.
	/// </summary>
	[Theory]
	[InlineData("111....", ".......")]
	[InlineData("1....../1....../1......", "......./......./.......")]
	[InlineData("..1..../.15..../156....", "......./..5..../.56....")]
	[InlineData("1....../51...../651....", "......./5....../65.....")]
	[InlineData("171....", ".......")]
	[InlineData("118..../5656565", "......./..8..../5656565")]
	[InlineData("1212121/2121212", "1212121/2121212")]
	public void Three_or_more_match_in_rows_columns_and_diagonals(string before, string after)
	{
		Play.Lay("game", before);
		Engine.Run(60);
		Assert.EndsWith("/" + after, Play.Ids);
	}

	/// <summary>
	/// Three tiles give 5 points; four give 55, 3 mana and one x4; five give the same 55, with 10
	/// mana and one x5 instead.
	/// </summary>
	[Theory]
	[InlineData("222....", 5, 0, 0, 0)]
	[InlineData("2222...", 55, 3, 1, 0)]
	[InlineData("22222..", 55, 10, 0, 1)]
	public void Clearing_scores_by_its_size(string row, int score, int mana, int x4, int x5)
	{
		Play.Lay("game", row);
		Engine.Run(60);
		Assert.Equal(new[] { score, mana, x4, x5 }, new[] { mt.score, mt.mana, mt.x4, mt.x5 });
	}

	/// <summary>
	/// Jewel 8 clears the 1, 9 clears the 4 and a (10) clears the 3, each leaving the 2 alone.
	/// </summary>
	[Theory]
	[InlineData("8.1.2..")]
	[InlineData("9.4.2..")]
	[InlineData("a.3.2..")]
	public void Each_jewel_clears_its_own_colour(string row)
	{
		Play.Lay("game", row);
		Engine.Run(60);
		Assert.EndsWith("/....2..", Play.Ids);
	}

	/// <summary>
	/// A filledColumn of -1 leaves the board empty. Four presses from x -1 reach the walls at -3
	/// and 3 for a column. A row covers columns x + 3 to x + 5, so it stops at 1 on the right. A
	/// filled column 4 stops the column at 0, and a filled column 0 stops the row at -2.
	/// </summary>
	[Theory]
	[InlineData("game", KeyCode.A, -1, -3f)]
	[InlineData("game", KeyCode.D, -1, 3f)]
	[InlineData("game", KeyCode.D, 4, 0f)]
	[InlineData("game_hor", KeyCode.A, -1, -3f)]
	[InlineData("game_hor", KeyCode.D, -1, 1f)]
	[InlineData("game_hor", KeyCode.A, 0, -2f)]
	public void Moves_stop_at_walls_and_filled_cells(string scene, KeyCode key, int filledColumn, float x)
	{
		// Ten rows with only the chosen column filled, alternating 5 and 6 so that it never
		// matches.
		Play.Lay(scene, string.Join("/", Enumerable.Range(0, 10).Select(j => new string(Enumerable.Range(0, 7).Select(i => i == filledColumn ? "56"[j % 2] : '.').ToArray()))));
		Engine.Run(61);
		for (int i = 0; i < 4; i++) Play.Key(key);
		Assert.Equal(x, Play.Piece.transform.position.x);
	}

	[Theory]
	[InlineData("game")]
	[InlineData("game_hor")]
	public void Taps_beside_the_buttons_move_and_the_buttons_turn_and_drop(string scene)
	{
		Play.Boot(scene);
		Engine.Run(62);
		GameObject piece = Play.Piece;
		dynamic control = scene == "game" ? (object)piece.GetComponent<Control_3bloc>() : piece.GetComponent<Control_3bloc_hor>();
		// Taps away from the buttons move the piece by one: pixel x 100 steps left to -2, and 540
		// steps right back to -1.
		Play.Tap(new Vector3(100, 480, 0));
		Assert.Equal(-2f, piece.transform.position.x);
		Play.Tap(new Vector3(540, 480, 0));
		Assert.Equal(-1f, piece.transform.position.x);
		int first = control.pole3[1].id;
		Play.Tap("rotate");
		// Rotate moves pole3[1]'s id down to pole3[0].
		Assert.Equal(first, control.pole3[0].id);
		Input.mousePosition = Camera.main.WorldToScreenPoint(GameObject.Find("drop").transform.position);
		Input.Hold(KeyCode.Mouse0, true);
		Engine.Run(2);
		// Holding drop sets overspeed to 18, and letting go sets it back to 0; dynamic reads the
		// same members from either control class.
		Assert.Equal(18f, control.overspeed);
		Input.Hold(KeyCode.Mouse0, false);
		Engine.Run(1);
		Assert.Equal(0f, control.overspeed);
	}

	/// <summary>
	/// Every tile id becomes #, so only the landed shape is compared. A column stands on the 5 as
	/// four filled cells, a row rests on the single 5 under its middle, and on an empty board the
	/// row lies in columns 2 to 4 of the floor.
	/// </summary>
	[Theory]
	[InlineData("game", "..5....", "..#..../..#..../..#..../..#....")]
	[InlineData("game_hor", "...5...", "...#.../..###..")]
	[InlineData("game_hor", ".......", "..###..")]
	public void Pieces_land_on_the_floor_or_on_a_tile(string scene, string row, string filled)
	{
		Play.Lay(scene, row);
		Engine.Run(2);
		Play.Key(KeyCode.S, 36);
		Assert.EndsWith("/" + filled, System.Text.RegularExpressions.Regex.Replace(Play.Ids, "[1-9a]", "#"));
	}

	/// <summary>
	/// The thresholds are 2000 and 5000 for game and 5000 and 10000 for game_hor. Just below the
	/// first, the highest id is 4; at the first it is 5, and at the second it is 6.
	/// </summary>
	[Theory]
	[InlineData("game", 1999, 4)]
	[InlineData("game", 2000, 5)]
	[InlineData("game", 5000, 6)]
	[InlineData("game_hor", 4999, 4)]
	[InlineData("game_hor", 5000, 5)]
	[InlineData("game_hor", 10000, 6)]
	public void Spawned_ids_widen_with_the_score(string scene, int score, int highest)
	{
		Play.Boot(scene);
		Engine.Run(1);
		mt.score = score;
		main board = Play.Board;
		var pieces = Enumerable.Range(0, 60).Select(i => (GameObject)UnityEngine.Object.Instantiate(board.block3, new Vector2(), new Quaternion())).ToList();
		Engine.Run(1);
		// Each child sprite of the sixty pieces is mapped back to its index in sp_box, and that
		// index is taken as its id.
		var ids = pieces.SelectMany(p => p.transform.Cast<Transform>()).Select(t => Array.IndexOf(board.sp_box, t.GetComponent<SpriteRenderer>().sprite)).ToList();
		Assert.Equal(1, ids.Min());
		Assert.Equal(highest, ids.Max());
	}

	[Theory]
	[InlineData("score", "score")]
	[InlineData("mana", "xmana")]
	[InlineData("x4", "x4")]
	[InlineData("x5", "x5")]
	[InlineData("xBlock", "xBlock")]
	[InlineData("xKristal", "xKristal")]
	public void A_mission_is_done_when_its_counter_reaches_the_goal(string goal, string counter)
	{
		// For each goal field, a counter of 2 against a goal of 3 leaves mission 0 open, and a
		// counter of 3 ends it; the mana goal is checked against xmana.
		foreach (int reached in new[] { 2, 3 })
		{
			Play.Round("game");
			object mission = new mt.missions();
			typeof(mt.missions).GetField(goal).SetValue(mission, 3);
			mt.mis[0] = (mt.missions)mission;
			mt.acv1 = 0;
			typeof(mt).GetField(counter).SetValue(null, reached);
			Play.Go("acv_finish");
			Engine.Run(1);
			Assert.Equal(reached == 3, mt.mis[0].ended);
		}
	}

	[Theory]
	[InlineData(100, 80, 100)]
	[InlineData(100, 150, 150)]
	[InlineData(0, 0, 0)]
	public void The_best_score_is_saved_only_when_beaten_and_the_count_ends_on_the_score(int best, int score, int saved)
	{
		Play.Round("game");
		PlayerPrefs.SetInt("bestscore", best);
		mt.score = score;
		Play.Go("acv_finish");
		Engine.Run(110);
		Assert.Equal(saved, PlayerPrefs.GetInt("bestscore"));
		Assert.Equal(score > best, GameObject.Find("best score") != null);
		Assert.Equal("Score:" + score, GameObject.Find("score").GetComponent<TextMesh>().text);
	}
}
