/*
 * Scrolls the object left at speed units per second and sends it back to the world origin once its
 * x reaches -40.5.
 */
using UnityEngine;

public class Clouds : MonoBehaviour {

	public float speed = 0.5f;

	void Update()
    {
		if (this.transform.position.x <= -40.5f) {
			// This resets all three axes, not only x.
			this.transform.position = Vector3.zero;
		} else {
			this.transform.position = Vector3.MoveTowards(transform.position, new Vector3(-40.5f, 0f, 0f), speed * Time.deltaTime);
		}
	}

}
