using UnityEngine;

/// <summary>
/// Receiver told which TapButton had a tap land inside it.
/// </summary>
public interface TapButtonDelegate {
	void UserDidTapButton (TapButton button);
}
