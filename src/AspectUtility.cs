/*
 * Holds screen aspect values as statics and letterboxes or pillarboxes a camera to a wanted ratio.
 */
using UnityEngine;

public class AspectUtility : MonoBehaviour
{
    public static float aspectRatio = 0.5634f;
    public static float aspectRatioReciprocal = 1.775f;

    public static float iP4aspectRatio = 0.5634f;
    public static float iP4aspectRatioReciprocal = 1.775f;
	
    private static float wantedAspectRatio;
    private static Camera cam;

    public static ScreenSimulate screenSimulate;

	void Start ()
	{

    }

    public static void SetCamera()
	{
        float windowaspect = (float)Screen.width / (float)Screen.height;

        // When the window is wider than wanted, the width shrinks and the view is centered.
        // Example: wanted 0.5 and window 0.75 give inset 1 - 0.5/0.75 ≈ 0.333, so x ≈ 0.167 and
        // width ≈ 0.667.
        if (windowaspect > wantedAspectRatio)
        {
            float inset = 1 - (wantedAspectRatio / windowaspect);
            cam.rect = new Rect(inset / 2, 0, 1 - inset, 1);
        }
        else
        {
            float inset = 1 - (windowaspect / wantedAspectRatio);
            cam.rect = new Rect(0, inset / 2, 1, 1 - inset);
        }
    }

    public static void SetupAspect()
    {
        // Overwrites both statics with the real screen ratio, so later reads see the device values
        // rather than the initial ones.
        aspectRatio = (float)Screen.width / (float)Screen.height;
        aspectRatioReciprocal = 1 / aspectRatio;

        Debuger.Log("Screen width = " + Screen.width + " height = " + Screen.height);
    }
}
