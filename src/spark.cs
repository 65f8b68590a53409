using UnityEngine;
public class spark : MonoBehaviour {

	public Material[] mats;
	private int c = 0;
	// Use this for initialization
	void Start () {
		Destroy(gameObject, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.frameCount % 2 == 0)
		{
			GetComponent<LineRenderer>().renderer.material = mats[c];
			c++;
			if(c == mats.Length){
				
				c = 0;
				
			}
		}
	}
}
