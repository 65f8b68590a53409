/*
 * Clicking this object flips mt.pause, which main reads to stop spawning block3. The click always
 * activates cam1 and deactivates cam2, whichever way the flag went.
 */
using UnityEngine;

public class pause : MonoBehaviour {

public GameObject cam1;
public GameObject cam2;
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
				cam1.SetActive(true);

				if(mt.pause){
					mt.pause = false;
				}
				else{
					mt.pause = true;
				}

				cam2.SetActive(false);
			}
		}
	}
}
