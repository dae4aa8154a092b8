/*
 * The five actions a wrestler can request; each implementation decides which ones act.
 */
using UnityEngine;

public interface MovementStrategy {
	void Bow ();
	void Walk ();
	void Jump ();
	void Push ();
	void Daze ();
}
