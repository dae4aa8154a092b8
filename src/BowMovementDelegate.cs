/*
 * Bow start and end callbacks; SumoWrestler switches action state and movement strategy on them.
 */
using UnityEngine;

public interface BowMovementDelegate
{
	void OnBowFinish();

	void OnBowStart();
}
