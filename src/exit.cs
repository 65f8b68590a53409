using UnityEngine;

public class exit : MonoBehaviour {
	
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
				Application.Quit();
			}
		}
		
	}
}
