using UnityEngine;
using System.Collections.Generic;

public class WaterDojo : MonoBehaviour {
	public float angle = 0;
	public float rotationSpeed = 5;
	public float minAngle = -10; 	//counter-clockwise (i.e., tilts Right)
	public float maxAngle = 10;		//clockwise (i.e., tilts left)

	private List<GameObject> gameObjects = new List<GameObject>();

	/// <summary>
	/// Tilts against the average world x of whatever touches the platform. For example, an average
	/// x of 2 with dt 0.02 and speed 5 gives −0.2° per step, kept within minAngle..maxAngle.
	/// </summary>
	void FixedUpdate() {
		float xPositions = 0;
		if (gameObjects.Count > 0) {
			//Calculate the average distance from the center of the tile
			foreach (GameObject g in gameObjects) {
				xPositions += g.transform.position.x;
			}
			xPositions = xPositions / gameObjects.Count;

			angle += (xPositions * -1) * Time.fixedDeltaTime * rotationSpeed;
			angle = Mathf.Clamp (angle, minAngle, maxAngle);
		//Reset this baby!
		} else if (angle > 0) {
			// With nothing on the platform, it eases back by 0.1° per physics step, stopping at 0.
			angle = Mathf.Clamp (angle - 0.1f, 0, maxAngle);
		} else if (angle < 0) {
			angle = Mathf.Clamp (angle + 0.1f, minAngle, 0);
		} else {
			angle = 0;
		}

		transform.localRotation = Quaternion.AngleAxis (angle, Vector3.forward);

		foreach (GameObject g in gameObjects) {
			SumoWrestler sumo;
			// A Unity object tests true when the component exists, so only wrestlers are slid.
			if (sumo = g.GetComponent<SumoWrestler> ()) {
				Vector2 p = sumo.getPosition ();
				// Slides downhill by 0.0025 per degree each step, so at −10° x gains 0.025.
				sumo.setPosition(new Vector2(p.x + 0.0025f * (angle * -1), p.y));
			}
		}
	}	

	void OnCollisionEnter2D(Collision2D c) {
		// Each object is kept once, so the average is not weighted by repeated contacts.
		if (!gameObjects.Contains (c.gameObject))
			gameObjects.Add (c.gameObject);
	}

	void OnCollisionExit2D(Collision2D c) {
		if (gameObjects.Contains (c.gameObject))
			gameObjects.Remove (c.gameObject);
	}
}
