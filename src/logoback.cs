using UnityEngine;


public class logoback : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (pjw.isFirst ()) {
			Destroy(gameObject,3f);
		}

		if (!pjw.isFirst ()) {
			Destroy(gameObject,0f);
		}



	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
