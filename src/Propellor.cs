using UnityEngine;

public class Propellor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// deltaTime is already scaled, so timeScale applies twice. At 0.05 the spin is 1/400 of
		// normal.
		this.transform.Rotate (0f, 0f, (1000f * Time.deltaTime * Time.timeScale));
	}
}
