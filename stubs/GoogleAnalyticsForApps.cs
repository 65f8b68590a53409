/*
 * Stand-in for the analytics plug-in's tracker: it holds the settings it was made with and sends
 * nothing, as there is no analytics service here.
 */
using UnityEngine;

public class GoogleAnalyticsForApps
{
	public readonly string profileId, appName, appVersion;
	public readonly MonoBehaviour owner;

	public GoogleAnalyticsForApps(string profileId, string appName, string appVersion, MonoBehaviour owner)
	{
		this.profileId = profileId;
		this.appName = appName;
		this.appVersion = appVersion;
		this.owner = owner;
	}
}
