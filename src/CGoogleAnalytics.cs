/*
 * Keeps one GoogleAnalyticsForApps built from profileId, appname and appversion. Reading analytics
 * creates it on first use when autoConnect is set; otherwise it stays null until Connect runs.
 */
using UnityEngine;

public class CGoogleAnalytics : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	public string appname;
	
	public string appversion = "0.0.1";
	
	public string profileId;
	
	public bool autoConnect = true;
	
	private GoogleAnalyticsForApps m_ga;
	
	public GoogleAnalyticsForApps analytics
	{
		get
		{
			if (this.m_ga == null)
			{
				if (this.autoConnect)
				{
					this.Connect();
				}
			}
			return this.m_ga;
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void Connect()
	{
		if (this.m_ga == null)
		{
			this.m_ga = new GoogleAnalyticsForApps(this.profileId, this.appname, this.appversion, this);
		}
	}
}
