/*
 * Stand-in for the Android plug-in that gives the game sign-in, leaderboards and ads. There is no
 * Play service here: sign-in connects at once, the leaderboard is kept in memory, and no ad is
 * shown; each prints what it was asked to do.
 */
using System;
using System.Collections.Generic;

public class SA_Singleton<T> where T : new()
{
	static T made;
	/// <summary>Made on first use.</summary>
	public static T instance { get { if (made == null) made = new T(); return made; } }
}

public enum GPConnectionState { STATE_CONNECTED = 1 }

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	/// <summary>Not connected until connect() is called.</summary>
	public static GPConnectionState state;
	readonly Dictionary<string, List<Action>> listeners = new Dictionary<string, List<Action>>();

	public void addEventListener(string eventName, Action handler)
	{
		if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<Action>();
		listeners[eventName].Add(handler);
	}

	/// <summary>Signs in at once and tells the "player_connected" listeners.</summary>
	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		Console.WriteLine("[sign-in] connected");
		List<Action> handlers;
		if (listeners.TryGetValue("player_connected", out handlers))
			foreach (Action handler in handlers.ToArray()) handler();
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	readonly Dictionary<string, int> best = new Dictionary<string, int>();

	/// <summary>Keeps the best score sent to each board.</summary>
	public void submitScoreById(string leaderboardId, int score)
	{
		int old;
		if (!best.TryGetValue(leaderboardId, out old) || score > old) best[leaderboardId] = score;
		Console.WriteLine("[leaderboard] " + leaderboardId + " got " + score);
	}

	public void showLeaderBoardById(string leaderboardId)
	{
		int score;
		best.TryGetValue(leaderboardId, out score);
		Console.WriteLine("[leaderboard] " + leaderboardId + " best " + score);
	}
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	public void Init(string unitId) { Console.WriteLine("[ads] init " + unitId); }
	public void SetInterstisialsUnitID(string unitId) { Console.WriteLine("[ads] interstitial unit " + unitId); }
	public void LoadInterstitialAd() { Console.WriteLine("[ads] load interstitial"); }
	public void ShowInterstitialAd() { Console.WriteLine("[ads] show interstitial"); }
}
