// Drives the host's scenes the way a player does: a new run, taps, keys and frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static StringWriter output;

	static Play() { Scenes.Register(); }

	/// <summary>A new run from the given scene, with empty prefs unless kept, and the program's
	/// static state as a fresh start leaves it.</summary>
	public static void Boot(string scene, bool keepPrefs = false)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "falling-blocks-test-prefs.txt");
		if (!keepPrefs) File.Delete(PlayerPrefs.path);
		foreach (var f in typeof(mt).GetFields()) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		GooglePlayConnection.state = 0;
		Console.SetOut(output = new StringWriter());
		Console.SetError(output);
		Engine.Boot(scene);
	}

	/// <summary>A round as the menu starts it: missions set up, the three before the round chosen,
	/// then the scene's first frame.</summary>
	public static void Round(string scene)
	{
		Boot("acv_init");
		Engine.Run(1);
		Go("acv_pre3");
		Engine.Run(1);
		Go(scene);
		Engine.Run(1);
	}

	public static void Go(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	public static string Output { get { return output.ToString(); } }

	public static main Board { get { return GameObject.Find("pole").GetComponent<main>(); } }

	public static GameObject Piece { get { return GameObject.FindGameObjectWithTag("3block"); } }

	/// <summary>Columns of the board's ids from the top row down, "/" between rows; "." is 0.</summary>
	public static string Ids
	{
		get { return string.Join("/", Enumerable.Range(0, 10).Reverse().Select(j => new string(Enumerable.Range(0, 7).Select(i => Id(Board.pole[i, j].id)).ToArray()))); }
	}

	static char Id(int id) { return id == 0 ? '.' : id.ToString("x")[0]; }

	/// <summary>A new run of a board scene, past its first frame, with rows of ids laid on the board.</summary>
	public static void Lay(string scene, string rows)
	{
		Boot(scene);
		Engine.Run(1);
		Lay(rows);
	}

	/// <summary>Writes rows of ids onto the bottom of the board, the last row lowest, as landed tiles.</summary>
	public static void Lay(string rows)
	{
		string[] row = rows.Split('/');
		for (int j = 0; j < row.Length; j++)
			for (int i = 0; i < 7; i++)
				Board.pole[i, row.Length - 1 - j].id = row[j][i] == '.' ? 0 : Convert.ToInt32(row[j][i].ToString(), 16);
	}

	public static void Tap(string button)
	{
		Tap(Camera.main.WorldToScreenPoint(GameObject.Find(button).transform.position));
	}

	public static void Tap(Vector3 pixel)
	{
		Input.mousePosition = pixel;
		Input.Hold(KeyCode.Mouse0, true);
		Engine.Frame();
		Input.Hold(KeyCode.Mouse0, false);
		Engine.Frame();
	}

	public static void Key(KeyCode key, int frames = 1)
	{
		Input.Hold(key, true);
		Engine.Run(frames);
		Input.Hold(key, false);
		Engine.Frame();
	}
}
