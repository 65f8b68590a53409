/*
 * The example host: it does the engine's part for the game's scenes. It loads the first scene
 * ("acv_init", or the one named by the first argument), reads one command a line from stdin,
 * applies it between frames and prints the screen as text.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Boot(args.Length > 0 ? args[0] : "acv_init");
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null; )
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			switch (word[0])
			{
				case "mouse": Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0); break;
				case "press": Input.Hold(KeyCode.Mouse0, true); break;
				case "release": Input.Hold(KeyCode.Mouse0, false); break;
				case "down": Input.Hold((KeyCode)Enum.Parse(typeof(KeyCode), word[1], true), true); break;
				case "up": Input.Hold((KeyCode)Enum.Parse(typeof(KeyCode), word[1], true), false); break;
				case "wait": Engine.Run(int.Parse(word[1])); break;
				case "show": Console.Write(Show()); break;
				default: Console.Error.WriteLine("unknown command: " + line); break;
			}
		}
	}

	/// <summary>The scene's name, a grid of one character a world unit over the main camera's view
	/// (each sprite's first letter, higher sortingOrder on top), then the texts shown.</summary>
	public static string Show()
	{
		var text = new StringBuilder("== " + Application.loadedLevelName + "\n");
		Camera cam = Camera.main;
		float height = cam.orthographicSize, width = height * UnityEngine.Screen.width / UnityEngine.Screen.height;
		Vector3 c = cam.transform.position;
		int rows = (int)Math.Round(2 * height), cols = (int)Math.Round(2 * width);
		var grid = Enumerable.Range(0, rows).Select(r => Enumerable.Repeat(' ', cols).ToArray()).ToArray();
		var shown = Engine.Scene.Where(o => o.activeInHierarchy).ToList();
		var sprites = shown.Select(o => o.GetComponent<SpriteRenderer>())
			.Where(s => s != null && s.sprite != null && s.sprite.name.Length > 0).OrderBy(s => s.sortingOrder);
		foreach (SpriteRenderer s in sprites)
		{
			int col = (int)Math.Floor(s.transform.position.x - c.x + width), row = (int)Math.Floor(c.y + height - s.transform.position.y);
			if (row >= 0 && row < rows && col >= 0 && col < cols) grid[row][col] = s.sprite.name[0];
		}
		foreach (char[] line in grid) text.Append('|').Append(line).Append("|\n");
		foreach (GameObject o in shown)
		{
			TextMesh mesh = o.GetComponent<TextMesh>();
			if (mesh != null && !string.IsNullOrEmpty(mesh.text)) text.Append(mesh.text).Append('\n');
		}
		return text.ToString();
	}
}
