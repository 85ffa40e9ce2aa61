/*
 * Fits this camera's viewport to 16:9 with bars. It also creates a black background camera at the
 * lowest depth that culls everything, so it paints only the bars.
 */
using UnityEngine;

public class ScreenSizeScr : MonoBehaviour
{
	static Camera backgroundCam;
	
	void Start()
		{
		SetCamera();
		
		float targetaspect = 16.0f / 9.0f;

		float windowaspect = (float)Screen.width / (float)Screen.height;

		float scaleheight = windowaspect / targetaspect;
		
		Camera camera = GetComponent<Camera>();
	
		// A 4:3 window gives scaleheight 0.75, so the viewport is full width and 0.75 high,
		// starting at y 0.125; a wider window shrinks the width instead.
		if (scaleheight < 1.0f) {
			
			Rect rect = camera.rect;
			
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
			
		} 
		else 
		{
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = camera.rect;
			
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			
			camera.rect = rect;
		
		}
	}

		public static void SetCamera() {
        // The static reference survives scene loads, but a destroyed camera tests as missing here,
        // so a new one is made after each load.
        if(!backgroundCam) {
            backgroundCam = new GameObject("BackgroundCam", typeof(Camera)).GetComponent<Camera>();
            backgroundCam.depth = int.MinValue;
            backgroundCam.clearFlags = CameraClearFlags.SolidColor;
            backgroundCam.backgroundColor = Color.black;
            backgroundCam.cullingMask = 0;
        }
    }

}
