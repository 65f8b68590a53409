using UnityEngine;


[ExecuteInEditMode]
public class text3D_helper : MonoBehaviour {
	public string layer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		gameObject.GetComponent<TextMesh>().renderer.sortingLayerName = layer;



	}
}
