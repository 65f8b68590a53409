using UnityEngine;

public class test : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI () {
		if (GUI.Button(new Rect(0, 0, 100, 30), "Показать")) {
			pjw.Show(1, string.Empty);
		}
		if (GUI.Button(new Rect(0 + 110, 0, 100, 30), "Спрятать")) {
			pjw.Hide();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
