/*
 * Receives classified touch gestures; Player, TapButton and TutorialController each register as an
 * InputController's delegate.
 */
using UnityEngine;

public interface InputDelegate
{
	void OnSingleTap(Touch touch);

	void OnLongTap(Touch touch);

	void OnDoubleTap(Touch touch);

	void OnSwipe(Touch touch, Direction direction);
}
