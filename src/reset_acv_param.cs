using UnityEngine;

public class reset_acv_param : MonoBehaviour {

	// Use this for initialization
	void Start () {
		mt.score = 0;
		mt.x4 = 0;
		mt.mana= 0;
		
		mt.x5 = 0;
		mt.xKristal= 0;
		mt.xmana= 0;
		mt.xBlock= 0;

		mt.pause = false;

		AndroidAdMobController.instance.LoadInterstitialAd ();


		GooglePlayConnection.instance.addEventListener ("player_connected",auth);
		GooglePlayConnection.instance.addEventListener ("player_disconnected",disconnected);

		// Just start the connection
		if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			GooglePlayConnection.instance.connect();
		}
	}


	void disconnected()
	{ 
		mt.auth = false;
	}

	void auth()
	{ 
		mt.auth = true;
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
