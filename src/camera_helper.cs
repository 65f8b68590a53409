using UnityEngine;

/// <summary>
/// camera_helper class helps to resize camera
/// </summary>
[ExecuteInEditMode]
public class camera_helper : MonoBehaviour
{
	public int targetWidth = 640;                          // Intended screen width in pixels
	public float pixelsToUnits = 100f;
	void Start(){
	}

    /// <summary>
    /// Update this instance. This is resize function.
    /// </summary>
	void Update()
	{
		// Set the height to match the given width while preserving the aspect ratio
		int height = Mathf.RoundToInt(targetWidth / (float)Screen.width * Screen.height);
		// Set the camera to render to this height, adjust your pixel to units setting to change the scale
		camera.orthographicSize = height / pixelsToUnits / 2f;  
	}
}
