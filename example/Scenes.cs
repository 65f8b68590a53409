/*
 * The game's scenes, built in code as the engine would load them from its scene files: each places
 * the objects and fills the fields that the scripts read. Art is a blank placeholder: a sprite has
 * only a name, whose first character the host's screen shows.
 */
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each builder runs inside Engine.Load while loading is set, so AddComponent here does not
	/// call Awake; Awake comes once the whole scene is built, and so scripts see every field filled
	/// in below.
	/// </summary>
	public static void Register()
	{
		// A scene made only of the camera and a script object; the next scene is left to that
		// script.
		Engine.Register("acv_init", () => { MainCamera(); Obj("init").AddComponent<acv_init>(); });
		Engine.Register("main", Menu);
		// The mission panel is a prefab that the script is handed. The play button sits near the
		// bottom, at row floor(6 + 4) = 10 of the host's 12-row grid.
		Engine.Register("acv_pre3", () => { MainCamera(); Obj("missions").AddComponent<acv_pre3>().acv = Panel(); OpenScene("play", 0, -4, "game"); });
		Engine.Register("game", () => Game("game"));
		Engine.Register("game_hor", () => Game("game_hor"));
		Engine.Register("acv_finish", Finish);
		// The back button is a child of the camera, so its world position follows the camera's.
		Engine.Register("acv", () => { GameObject cam = MainCamera(); cam.AddComponent<acv_spawner>().acv = Panel(); OpenScene("back", 0, -5.5f, "main", cam); });
	}

	static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var go = new GameObject(name);
		// The parent is set before localPosition, so x and y are offsets from the parent, not
		// world coordinates.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// The host grid shows only the name's first character; the size stays at 1 x 1 unless set.
	/// </summary>
	static Sprite Sprite(string name) { return new Sprite { name = name }; }

	/// <summary>An orthographic camera whose view is 8 x 12 world units on the 640 x 960 screen.</summary>
	static GameObject MainCamera()
	{
		GameObject cam = Obj("Main Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.tag = "MainCamera";
		// 2 x 6 = 12 units tall; at 640 x 960 that makes 12 x 640 / 960 = 8 units wide.
		cam.AddComponent<Camera>().orthographicSize = 6;
		// 960 pixels over 12 units gives 80 pixels a unit.
		cam.AddComponent<camera_helper>().pixelsToUnits = 80;
		return cam;
	}

	static TextMesh Text(string name, string text, float x, float y, GameObject parent = null)
	{
		GameObject go = Obj(name, x, y, parent);
		go.AddComponent<MeshRenderer>();
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>A box collider with a text label, named after it; the caller adds what answers a tap.</summary>
	static GameObject Button(string label, float x, float y, GameObject parent = null)
	{
		GameObject go = Text(label, "[" + label + "]", x, y, parent).gameObject;
		// Taps are found by Physics2D.Raycast, which takes the first active box holding the point.
		// Buttons stacked 1 unit apart with a 0.8 height leave a 0.2 gap, so they do not overlap.
		go.AddComponent<BoxCollider2D>().size = new Vector2(2.5f, 0.8f);
		return go;
	}

	static void OpenScene(string label, float x, float y, string scene, GameObject parent = null)
	{
		Button(label, x, y, parent).AddComponent<open_scene>().scene = scene;
	}

	static void Menu()
	{
		MainCamera();
		GameObject logo = Obj("logo", 0, 3.5f);
		// At (0, 3.5) the logo lands in the host grid at row floor(6 - 3.5) = 2, column floor(0 +
		// 4) = 4.
		logo.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "logo", size = new Vector2(4, 2) };
		logo.AddComponent<logoback>();
		logo.AddComponent<XScaleModifayer>().XMaxSize = 80;
		Text("title", "Falling blocks", 0, 5).gameObject.AddComponent<text3D_helper>().layer = "UI";
		CGoogleAnalytics analytics = Obj("analytics").AddComponent<CGoogleAnalytics>();
		analytics.appname = "Falling blocks";
		analytics.profileId = "UA-0000000-1";
		Obj("widget").AddComponent<test>();
		GameObject sound = Button("sound", 3, -5);
		sound.AddComponent<SpriteRenderer>();
		// The sound button carries both a collider and a SpriteRenderer; its two sprites go to
		// volumeControl.
		volumeControl volume = sound.AddComponent<volumeControl>();
		volume.on = Sprite("sound on");
		volume.off = Sprite("mute");
		OpenScene("play", 0, 1, "acv_pre3");
		OpenScene("missions", 0, 0, "acv");
		Button("leaderboard", 0, -1).AddComponent<liderboard>();
		Button("more games", 0, -2).AddComponent<open_url>().url = "https://example.com/more-games";
		Button("exit", 0, -3).AddComponent<exit>();
	}

	/// <summary>The mission panel prefab: acv_back fills its header, description and icon.</summary>
	static GameObject Panel()
	{
		// As an asset, the panel and its children stay out of Engine.Scene. They are not drawn,
		// run or hit by taps; only copies made with Instantiate enter the scene.
		GameObject panel = Engine.Asset(Obj("panel"));
		panel.AddComponent<Animator>();
		acv_back back = panel.AddComponent<acv_back>();
		back.ico = Obj("ico", -2.5f, 0, panel).AddComponent<SpriteRenderer>();
		back.header = Text("header", "", -1, 0.2f, panel);
		back.descr = Text("descr", "", -1, -0.2f, panel);
		back.ok = Obj("ok", 2.5f, 0, panel);
		back.icons = new[] { Sprite("score"), Sprite("cubes"), Sprite("x4"), Sprite("x5"), Sprite("jewels") };
		return panel;
	}

	/// <summary>The 7 x 10 board "pole" with its falling piece: a column in "game", a row in "game_hor".</summary>
	static void Game(string scene)
	{
		// Any scene name other than "game_hor" builds the column layout.
		bool row = scene == "game_hor";
		MainCamera();
		var tiles = new Sprite[11];
		var colours = new Color32[11];
		for (int i = 0; i < 11; i++)
		{
			// Index 0 is the empty tile "." and 1 to 10 become "1" to "a"; for example, 10 gives
			// "a".
			tiles[i] = Sprite(i == 0 ? "." : i.ToString("x"));
			// With i at most 10, i x 23 reaches 230 and 255 - 230 = 25, so both values fit in a
			// byte.
			colours[i] = new Color32((byte)(i * 23), (byte)(255 - i * 23), 128, 255);
		}
		var sounds = new AudioClip[5];
		for (int i = 0; i < 5; i++) sounds[i] = new AudioClip { name = "move" + i };

		GameObject cell = Engine.Asset(Obj("cell"));
		cell.AddComponent<SpriteRenderer>();
		GameObject piece = Engine.Asset(Obj("piece"));
		// Instantiate copies the tag, so every spawned piece carries "3block" too.
		piece.tag = "3block";
		piece.AddComponent<Animator>();
		// The three blocks sit one unit apart: along x in the row layout, along y in the column
		// layout.
		for (int i = 0; i < 3; i++)
			Obj("b_" + i, row ? i : 0, row ? 0 : i, piece).AddComponent<SpriteRenderer>();
		if (row)
		{
			Control_3bloc_hor control = piece.AddComponent<Control_3bloc_hor>();
			control.sp_box = tiles;
			control.move = sounds;
		}
		else
		{
			Control_3bloc control = piece.AddComponent<Control_3bloc>();
			control.sp_box = tiles;
			control.move = sounds;
		}
		GameObject debug = Engine.Asset(Text("debug_text", "", 0, 0).gameObject);
		GameObject blast = Engine.Asset(Obj("boom"));
		blast.AddComponent<ParticleSystem>();
		blast.AddComponent<boom>().speed = 0.1f;
		GameObject miniboom = Engine.Asset(Obj("miniboom"));
		miniboom.AddComponent<ParticleSystem>();
		GameObject line = Engine.Asset(Obj("spark"));
		line.AddComponent<LineRenderer>();
		line.AddComponent<spark>().mats = new[] { new Material { name = "spark0" }, new Material { name = "spark1" }, new Material { name = "spark2" } };
		// Three markers at x = -3, 0 and 3 on the top row (floor(6 - 5.5) = 0), found by their
		// tag.
		for (int i = 0; i < 3; i++) Obj("ener" + i, 3 * i - 3, 5.5f).tag = "ener";

		main board = Obj("pole").AddComponent<main>();
		board.animc = new RuntimeAnimatorController { name = "cell" };
		board.gbox = cell;
		board.box = tiles[0];
		board.sp_box = tiles;
		board.color = colours;
		board.block3 = piece;
		board.score = Text("score", "0", 0, 5.5f).gameObject;
		board.debug_text = debug;
		board.boom = blast;
		board.miniboom = miniboom;
		// This is the same array the spark prefab holds, not a copy.
		board.t_boom = line.GetComponent<spark>().mats;
		board.aboom = new AudioClip { name = "boom" };
		board.spark = line;
		board.enerbar = Obj("enerbar", -3.8f, -5);

		// The pause button hides the game's buttons and shows the pause group; resume does the reverse.
		GameObject ui = Obj("game_ui"), paused = Obj("pause_ui");
		Button("rotate", -2.5f, -5.6f, ui).tag = "rotate";
		Button("drop", 2.5f, -5.6f, ui).tag = "drop";
		pause pausing = Button("pause", 0, -5.6f, ui).AddComponent<pause>();
		pausing.cam1 = paused;
		pausing.cam2 = ui;
		pause resume = Button("resume", 0, 1, paused).AddComponent<pause>();
		resume.cam1 = ui;
		resume.cam2 = paused;
		Button("replay", 0, 0, paused).AddComponent<pause_replay>().scene = scene;
		OpenScene("menu", 0, -1, "main", paused);
		// This is turned off after its children are made. Until a pause button turns it back on,
		// they fail activeInHierarchy: they get no Awake or per-frame calls and Raycast ignores
		// their colliders.
		paused.SetActive(false);

		GameObject overlay = Obj("overlay");
		overlay.AddComponent<SpriteRenderer>();
		overlay.AddComponent<effects>();
		Obj("round").AddComponent<reset_acv_param>();
		if (row)
		{
			missions panel = Obj("mission panel").AddComponent<missions>();
			panel.text1 = Text("mission1", "", -2, 4.4f).gameObject;
			panel.text2 = Text("mission2", "", -2, 3.9f).gameObject;
			panel.text3 = Text("mission3", "", -2, 3.4f).gameObject;
			// The marks' field names are written in Cyrillic letters in the script.
			panel.с1 = Obj("mark1", -3.5f, 4.4f);
			panel.с2 = Obj("mark2", -3.5f, 3.9f);
			panel.с3 = Obj("mark3", -3.5f, 3.4f);
		}
	}

	static void Finish()
	{
		MainCamera();
		acv_finish results = Obj("results").AddComponent<acv_finish>();
		results.acv = Panel();
		results.tscore = Text("score", "", 0, -2);
		// The text is an asset, so it is not in the scene until the results script makes a copy of
		// it.
		results.bestscore = Engine.Asset(Text("best score", "Best score!", 0, -3).gameObject);
		// The replay button always opens the column layout "game", even after "game_hor".
		Button("again", -1.5f, -4.5f).AddComponent<open_scene_adv>().scene = "game";
		Button("menu", 1.5f, -4.5f).AddComponent<open_scene_adv>().scene = "main";
	}
}
