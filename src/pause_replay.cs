/*
 * Clicking this object zeroes the score, mana and every mt counter, clears mt.pause, then loads
 * scene. The values are reset first because static fields keep their values across scene loads.
 */
using UnityEngine;

public class pause_replay : MonoBehaviour {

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

				mt.score = 0;
				mt.x4 = 0;
				mt.mana = 0;
				
				mt.x5 = 0;
				mt.xKristal = 0;
				mt.xmana = 0;
				mt.xBlock = 0;

				mt.pause = false;


				Application.LoadLevel(scene);
			}
		}
	}
}
