/*
 * Uniformly rescales the object so its bounds width equals XMaxSize percent of the screen width,
 * with 800 pixels and 10 giving 80. It runs in Awake and, unless calulateStartOnly is set, every
 * physics step; scaleDownOnly skips narrower objects.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour {
	
	
	public bool scaleDownOnly;
	
	
	public bool calulateStartOnly;
	
	
	
	
	
	public float XMaxSize = 10;
	
	
	
	void Awake(){
		
		Calculate();
	}
	
	
	
	void FixedUpdate(){
		
		if(!calulateStartOnly){
			
			Calculate();
		}
	}
	
	public void Calculate(){
		
		Rect Objbounds = PreviewScreenUtil.getObjectBounds(gameObject);
		
	  	float XMaxSizePercent = ((Screen.width/100f)*XMaxSize);	
		
		
		if(  Objbounds.width < XMaxSizePercent && scaleDownOnly){
			
			return ;
		}
		
		float scale = XMaxSizePercent/ Objbounds.width;
		
		transform.localScale = transform.localScale * scale;
	}
	
	
}
