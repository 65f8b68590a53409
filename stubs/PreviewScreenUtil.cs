/*
 * Stand-in for the screen-layout plug-in's helper: the rectangle, in screen pixels, that an
 * object's renderer covers as seen through the main camera.
 */
using UnityEngine;

public static class PreviewScreenUtil
{
	public static Rect getObjectBounds(GameObject go)
	{
		Bounds b = go.GetComponent<Renderer>().bounds;
		Vector3 min = Camera.main.WorldToScreenPoint(b.min), max = Camera.main.WorldToScreenPoint(b.max);
		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}
}
