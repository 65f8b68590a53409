/*
 * Stand-in for the widget plug-in: it tells whether this is the app's first run (kept in
 * PlayerPrefs) and prints what the widget would show and hide.
 */
using System;
using UnityEngine;

public static class pjw
{
	static int askedIn;
	static bool first;

	/// <summary>True all through the first run, false in every later run.</summary>
	public static bool isFirst()
	{
		if (askedIn != Engine.run)
		{
			askedIn = Engine.run;
			first = PlayerPrefs.GetInt("pjw_ran") == 0;
			PlayerPrefs.SetInt("pjw_ran", 1);
		}
		return first;
	}

	public static void Show(int kind, string text) { Console.WriteLine("[widget] show " + kind + " " + text); }
	public static void Hide() { Console.WriteLine("[widget] hide"); }
}
