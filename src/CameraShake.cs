/*
 * Bounces the camera vertically while isShaking is set, one fixed step per frame: a dip below the
 * original position, then a rise above it, repeating until StopShaking restores the original
 * position.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour 
{
    private Vector3 originalCameraPosition;
	public bool isShaking;
	private float y;
	private bool flip;
	private bool first;
	private float shakePower = 0.4f;
	/// <summary>
	/// Lets only the object that started the current shake stop it.
	/// </summary>
	private GameObject lastObject;

	public Camera mainCamera;

	// Use this for initialization
	void Start () 
    {
		first = true;
		flip = false;
		y = 0;
        originalCameraPosition = mainCamera.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!isShaking)
            return;

        var target = originalCameraPosition;

		// Trace: the first dip goes 0.16, 0.32, then flips with y reset, a dip of at most 0.32;
		// the rise goes 0.16, 0.32, 0.48, then flips back. Later dips use the full 0.4 limit,
		// since first stays false.
		if (!flip && y < (first ? (shakePower/2) : shakePower)) {
			y += 0.16f;
			target.y -= y;
		} else if (!flip) {
			first = false;
			flip = true;
			// The camera returns to the original position on this frame because target is
			// unchanged.
			y = 0f;
		} else if (flip && y < shakePower) {
			y += 0.16f;
			target.y += y;
		} else if (flip) {
			flip = false;
			y = 0f;
		}
		
		mainCamera.transform.position = target;
	}

	public void StartShaking(GameObject gameObject)
    {
		lastObject = gameObject;
		isShaking = true;
	}

	/// <summary>
	/// flip and y are kept, so the next shake continues from the phase where this one stopped.
	/// </summary>
	public void StopShaking(GameObject gameObject)
    {
        if (gameObject != lastObject)
            return;

		isShaking = false;
		mainCamera.transform.position = originalCameraPosition;
	}
}
