/*
 * Shows a tutorial overlay until the TutorialShown preference is set. While it is shown, it slows
 * game time almost to a stop and fades the tutorial sprites and a black backdrop in. Once the
 * fade-in is done, any tap, long tap or double tap records the preference and fades the overlay
 * out, after which the object restores time and destroys itself.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour, InputDelegate
{
	private bool showTutorial;
	private bool fadeIn;
	private bool fadeOut;
	private float tutorialAlpha;
	private float blackAlpha;

	public SpriteRenderer tutorialWalkSpriteRenderer;
	public SpriteRenderer tutorialPushSpriteRenderer;
	public SpriteRenderer tutorialJumpSpriteRenderer;
	public SpriteRenderer tutorialPlayerSpritesSpriteRenderer;
	public SpriteRenderer blackSpriteRenderer;

	// Use this for initialization
	void Start () 
	{
		// A missing key reads as 0, so the first run shows the tutorial; StartFadeOut writes 1.
		showTutorial = PlayerPrefs.GetInt ("TutorialShown", 0) == 0;

		if (showTutorial) {
			InputController inputController = gameObject.GetComponent<InputController> ();
			inputController.inputDelegate = this;

			fadeIn = true;
		}
	}

	// Update is called once per frame
	void Update () 
	{

		if (fadeIn)
			FadeIn ();
		else if (fadeOut)
			FadeOut ();

		// This runs after the fade step, so the frame that ends the fade-out restores time and
		// removes the object. When the tutorial is never shown, this happens on the first frame.
		if (!showTutorial) {
			Time.timeScale = 1;
			Destroy (gameObject);
		} else {
			// Update still runs every frame at this timeScale, and the fades step per frame rather
			// than by deltaTime, so they keep advancing.
			Time.timeScale = 0.0001f;
		}
	}

	private void FadeIn() {
		if (!showTutorial || !fadeIn)
			return;

		// After 34 steps tutorialAlpha is about 102 and blackAlpha about 66.3, so the next call
		// ends the fade-in.
		if (tutorialAlpha >= 100 || blackAlpha >= 65) {
			fadeIn = false;
			return;
		}

		tutorialAlpha += (tutorialAlpha >= 100) ? 0 : 3f;
		blackAlpha += (blackAlpha >= 65) ? 0 : 1.95f;

		// Alphas are kept on a 0 to 100 scale and divided by 100 for Color, so the backdrop peaks
		// near 0.66 opacity.
		tutorialPlayerSpritesSpriteRenderer.color = new Color (1, 1, 1, tutorialAlpha / 100);
		tutorialWalkSpriteRenderer.color = new Color (1, 1, 1, tutorialAlpha / 100);
		tutorialPushSpriteRenderer.color = new Color (1, 1, 1, tutorialAlpha / 100);
		tutorialJumpSpriteRenderer.color = new Color (1, 1, 1, tutorialAlpha / 100);

		blackSpriteRenderer.color = new Color (0, 0, 0, blackAlpha / 100);

		Debug.Log ("blackAlpha: " + blackAlpha);
	}

	private void FadeOut() {
		if (!showTutorial || !fadeOut)
			return;

		// Counting down from about 102 and 66.3, both values reach about zero after 34 steps.
		// Clearing showTutorial lets Update restore time and destroy the object.
		if (tutorialAlpha <= 0 || blackAlpha <= 0) {
			fadeOut = false;
			showTutorial = false;
			return;
		}

		tutorialAlpha -= (tutorialAlpha <= 0) ? 0 : 3f;
		blackAlpha -= (blackAlpha <= 0) ? 0 : 1.95f;

		tutorialPlayerSpritesSpriteRenderer.color = new Color (1, 1, 1, tutorialAlpha / 100);
		tutorialWalkSpriteRenderer.color = new Color (1, 1, 1, tutorialAlpha / 100);
		tutorialPushSpriteRenderer.color = new Color (1, 1, 1, tutorialAlpha / 100);
		tutorialJumpSpriteRenderer.color = new Color (1, 1, 1, tutorialAlpha / 100);
		blackSpriteRenderer.color = new Color (0, 0, 0, blackAlpha / 100);
	}

	private void StartFadeOut() {
		// Ignored while any fade runs, so taps during the fade-in do nothing and repeated taps
		// cannot restart the fade-out.
		if (!showTutorial || fadeIn || fadeOut)
			return;

		PlayerPrefs.SetInt ("TutorialShown", 1);
		fadeOut = true;
	}

	public void OnSingleTap(Touch touch)
	{
		StartFadeOut ();
	}

	public void OnLongTap(Touch touch)
	{
		StartFadeOut ();
	}

	public void OnDoubleTap(Touch touch)
	{
		StartFadeOut ();
	}

	/// <summary>
	/// Swipes do not dismiss the tutorial.
	/// </summary>
	public void OnSwipe(Touch touch, Direction direction)
	{
	}
}
