/*
 * Persists a mute toggle in the volume preference and shows it with the on or off sprite. Start
 * applies the stored value. On first run, when the first preference is 0, it forces sound on and
 * records both keys. A click flips between 0 and 1.
 */
using UnityEngine;

public class volumeControl : MonoBehaviour {
	private int volume;

	//graph
	public Sprite on;
	public Sprite off;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so without the first-run check a new install would
		// start muted.
		volume = PlayerPrefs.GetInt("volume");
		
		
		if(volume == 0)
		{
			AudioListener.volume = 0;

			GetComponent<SpriteRenderer>().sprite = off;

			PlayerPrefs.SetInt("volume",0);
		}
		
		
		if(volume == 1)
		{
			AudioListener.volume = 1;

			GetComponent<SpriteRenderer>().sprite = on;

			PlayerPrefs.SetInt("volume",1);
		}

		if (PlayerPrefs.GetInt ("first") == 0) {



			AudioListener.volume = 1;
			
			GetComponent<SpriteRenderer>().sprite = on;
			
			PlayerPrefs.SetInt("first",1);

			PlayerPrefs.SetInt("volume",1);
			
			AudioListener.volume = 1;

			volume = 1;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetMouseButtonDown(0))
		{
			
			Vector3 mousePos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			RaycastHit2D hit = Physics2D.Raycast (mousePos2D, Vector3.forward);
			
			if(hit.collider != null && hit.collider.gameObject == gameObject){
				
				
				// Any stored value other than 0 is treated as on here and turned off.
				if(volume == 0)
				{
					volume = 1;
					
					PlayerPrefs.SetInt("volume",1);
					
					AudioListener.volume = 1;
					
					//graph
					GetComponent<SpriteRenderer>().sprite = on;
				}
				else
				{
					volume = 0;
					
					PlayerPrefs.SetInt("volume",0);
					
					AudioListener.volume = 0;
					
					//graph
					GetComponent<SpriteRenderer>().sprite = off;
					
				}
				
			}
		}
		
		
	}
}
