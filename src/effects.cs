using UnityEngine;
public class effects : MonoBehaviour {

public int c;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mt.spark || mt.boom){
			GetComponent<SpriteRenderer>().color = new Color32(255,255,255,255);
			c = 255;
			mt.spark = false;
			mt.boom = false;
		}

		if(c > 0){
			gameObject.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,(byte)c);
			c = c - 3;
		}

	}
}
