/*
 * Gives the world-space size of the main orthographic camera's view.
 */
using UnityEngine;

public class CameraSizeHelper {

	public static Vector2 GetCameraSize()
    {
		float screenHeight = Camera.main.orthographicSize * 2f;
		// With orthographicSize 5 and aspect 16:9 this gives 17.78 by 10.
		float screenWidth = screenHeight * Camera.main.aspect;
		return new Vector2 (screenWidth, screenHeight);
	}

}
