/*
 * The game's shared state: the round's counters, its flags and the mission list, read and written
 * by the scripts from scene to scene.
 */
public static class mt {

	public struct missions {
		public string text;
		public string descr;
		public int score;
		public int mana;
		public int x4;
		public int x5;
		public int xBlock;
		public int xKristal;
		public int type;
		public bool ended;
	}

	public static missions[] mis;

	public static int score;
	public static int x4;
	public static int x5;
	public static int mana;
	public static int xmana;
	public static int xKristal;
	public static int xBlock;

	// Indices into mis of the round's three missions, -1 where there are fewer.
	public static int acv1;
	public static int acv2;
	public static int acv3;

	public static bool pause;
	public static bool gameover;
	public static bool auth;
	public static bool spark;
	public static bool boom;
}
