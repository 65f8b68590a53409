/*
 * On a click that hits this object, submits mt.score to the leaderboard when mt.auth is true. It
 * then shows an AdMob interstitial and loads the scene named by scene, whether or not the submit
 * ran.
 */
using UnityEngine;

public class open_scene_adv : MonoBehaviour {

	public string scene;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		Vector3 mousePos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		
		if (Input.GetMouseButtonDown(0))
		{
			
			
			
			RaycastHit2D hit = Physics2D.Raycast (mousePos2D, Vector3.forward);
			if(hit.collider != null && hit.collider.gameObject == gameObject)
			{
				if(mt.auth){
					GooglePlayManager.instance.submitScoreById("YOUR_LEADERBOARD_ID", mt.score);
				}


				AndroidAdMobController.instance.ShowInterstitialAd ();
				Application.LoadLevel(scene);
			}
		}
	}
}
