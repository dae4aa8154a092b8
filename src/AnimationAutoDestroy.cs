/*
 * Destroys its GameObject once the current animation state on layer 0 has played, plus an extra
 * delay; the object needs an Animator.
 */
using UnityEngine;

public class AnimationAutoDestroy : MonoBehaviour {

	public float delay;
	// Use this for initialization
	void Start () {
		Destroy (this.gameObject, GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).length + delay);
	}

}
