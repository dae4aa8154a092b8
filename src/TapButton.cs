/*
 * On-screen tap button. It becomes its InputController's delegate, and on a single tap it converts
 * the touch to world space and tests it against its BoxCollider2D bounds before notifying
 * tapButtonDelegate.
 */
using UnityEngine;

public class TapButton : MonoBehaviour, InputDelegate
{
	public TapButtonDelegate tapButtonDelegate;

	// Use this for initialization
	void Start () 
	{
		InputController inputController = gameObject.GetComponent<InputController>();
		inputController.inputDelegate = this;
	}

	public void OnSingleTap(Touch touch)
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, Camera.main.nearClipPlane));

		BoxCollider2D boxCollider = gameObject.GetComponent<BoxCollider2D>();
		Rect rect = new Rect(boxCollider.bounds.min, boxCollider.bounds.size);
		// Only x and y are compared, so the touch's depth plays no part.
		bool overlapPoint = rect.Contains (new Vector2(wp.x, wp.y));

		// With no delegate assigned, taps inside the button are ignored.
		if (overlapPoint && tapButtonDelegate != null) {
			tapButtonDelegate.UserDidTapButton (this);
		}

	}

	public void OnLongTap(Touch touch) {}
	public void OnDoubleTap(Touch touch) {}
	public void OnSwipe(Touch touch, Direction direction) {}
}
