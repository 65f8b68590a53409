/*
 * Moves a transform to one of nine screen anchor points, optionally inset by a pixel offset, by
 * converting that screen point to world space through a camera. The public overloads take a
 * GameObject or a Transform and only fill in the defaults, Camera.main and a zero offset. All of
 * them then pass to DoScreenPlacement, which does the conversion and writes the position.
 */
using UnityEngine;

public static class ScreenPlacementExtension
{
    public static void ScreenPlacement(this GameObject target, ScreenPosition position)
    {
        target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main);
    }

    public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera)
    {
        target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera);
    }

    public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge)
    {
        target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main);
    }

    public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
    {
        target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera);
    }

    /// <summary>
    /// The Transform overloads behave the same as the GameObject ones above.
    /// </summary>
    public static void ScreenPlacement(this Transform target, ScreenPosition position)
    {
        target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main);
    }

    public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera)
    {
        target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera);
    }

    public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge)
    {
        target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main);
    }

    public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
    {
        target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera);
    }

    private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
    {
        Vector3 pos = Vector3.zero;
        // ScreenToWorldPoint reads z as a distance in front of the camera, so this keeps the
        // target's own depth: a camera at z -10 and a target at z 0 give z 10, and the result
        // lands back on z 0.
        float z = -renderingCamera.transform.position.z + target.position.z;

        // Offsets point inward from the named edge: x moves in from the left or right edge, y
        // moves down from the top and up from the bottom. On the middle column x shifts right, and
        // on the middle row y shifts down. Any value not listed leaves pos at zero, which puts the
        // target at the world origin.
        switch (position)
        {
            case ScreenPosition.UpperLeft:
                pos = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, z));
                break;

            case ScreenPosition.UpperMiddle:
                // Screen.width / 2 is integer division, so a screen 1081 pixels wide takes 540 as
                // its centre.
                pos = renderingCamera.ScreenToWorldPoint(new Vector3((Screen.width / 2) + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, z));
                break;

            case ScreenPosition.UpperRight:
                pos = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, z));
                break;

            case ScreenPosition.Left:
                pos = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, (Screen.height / 2) - pixelsFromEdge.y, z));
                break;

            case ScreenPosition.Middle:
                pos = renderingCamera.ScreenToWorldPoint(new Vector3((Screen.width / 2) + pixelsFromEdge.x, (Screen.height / 2) - pixelsFromEdge.y, z));
                break;

            case ScreenPosition.Right:
                pos = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, (Screen.height / 2) - pixelsFromEdge.y, z));
                break;

            case ScreenPosition.LowerLeft:
                pos = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, pixelsFromEdge.y, z));
                break;

            case ScreenPosition.LowerMiddle:
                pos = renderingCamera.ScreenToWorldPoint(new Vector3((Screen.width / 2) + pixelsFromEdge.x, pixelsFromEdge.y, z));
                break;

            case ScreenPosition.LowerRight:
                pos = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, pixelsFromEdge.y, z));
                break;
        }
        target.transform.position = pos;
    }
}
