/*
 * Drives the stage picker. Swipes and the two arrow buttons move the selection among stages 1 to 4
 * and play the matching background transition, and a double tap loads the scene for the selected
 * stage. Update runs the intro: the logo shrinks and fades after 1.5 seconds, and the bars and the
 * double-tap prompt come in after 0.5 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectController : MonoBehaviour, InputDelegate, TapButtonDelegate
{
	public GameObject loading;
	public GameObject doubleTap;
	public GameObject logo;
	public GameObject bars;
	public TapButton arrowLeft;
	public TapButton arrowRight;
	public Animator backgroundAnimator;

	/// <summary>
	/// Indexed from 0, so stage n is entry n - 1; the loop below expects all four set.
	/// </summary>
	public SpriteRenderer[] miniatureBackgrounds = new SpriteRenderer[4];

	private SpriteRenderer logoSR;
	
	private InputController inputController;
	
	private Vector3 startPoint;
	private Vector3 endPoint;
	
	/// <summary>
	/// Holds the selected stage, from 1 to 4.
	/// </summary>
	private uint currentStage;
	
	private float barDelay;
	private float logoDelay;
	private float swipeDelay;
	
	private float startTime;
	private float currentTime;
	private float duration;
	
	private bool gameStarted;

	void InputDelegate.OnLongTap(Touch touch)
	{
	}
	
	void InputDelegate.OnSingleTap(Touch touch)
	{
	}
	
	/// <summary>
	/// A finger moving east goes back one stage; a finger moving west goes forward one.
	/// </summary>
	void InputDelegate.OnSwipe(Touch touch, Direction direction)
	{
		switch (direction)
		{
		case Direction.SouthEast:
		case Direction.East:
		case Direction.NorthEast:
			SwipeLeft ();
			break;
		case Direction.NorthWest:
		case Direction.West:
		case Direction.SouthWest:
			SwipeRight ();
			break;
		default:
			break;
		}

		for (int i = 0; i < miniatureBackgrounds.Length; i++) {
						// The selected stage's miniature is drawn at full colour and the others in
						// grey. Both sides of the comparison are widened to long, so the uint
						// subtraction cannot wrap here.
						miniatureBackgrounds [i].color = (i == (currentStage - 1)) ? new Color (1f, 1f, 1f) : new Color (0.49019608f, 0.49019608f, 0.49019608f);
				}
	}
	
	void InputDelegate.OnDoubleTap(Touch touch)
	{
		// A second double tap before the load takes effect, such as another finger's in the same
		// frame, must not load again.
		if(gameStarted)
			return;

		// Start the game
		// Load level according to selection
		this.gameStarted = true;
		// A stage outside 1 to 4 shows loading without loading any scene.
		this.loading.SetActive (true);
		switch (currentStage)
		{
		case 1:
                if (SceneManager.GetSceneByName("LevelWater").isLoaded)
                    SceneManager.UnloadScene("LevelWater");
                // LoadScene in single mode replaces the scenes that are open.
                SceneManager.LoadScene("LevelWater");                
			break;
		case 2:
                if (SceneManager.GetSceneByName("LevelIce").isLoaded)
                    SceneManager.UnloadScene("LevelIce");
                SceneManager.LoadScene("LevelIce");
			break;
		case 3:
			if (SceneManager.GetSceneByName("LevelSpace").isLoaded)
				SceneManager.UnloadScene("LevelSpace");
			SceneManager.LoadScene("LevelSpace");
			break;
		case 4:
			if (SceneManager.GetSceneByName("LevelAir").isLoaded)
				SceneManager.UnloadScene("LevelAir");
			SceneManager.LoadScene("LevelAir");
			break;
		default:
			break;
		}
	}

	// Use this for initialization
	void Start ()
	{
		logoSR = logo.GetComponent<SpriteRenderer> ();

		// Get input delegate
		this.inputController = this.GetComponent<InputController>();
		// Needs an InputController on the same GameObject to receive taps and swipes.
		this.inputController.inputDelegate = this;
		
		// Init Vars
		this.duration = 0.3f;
		this.logoDelay = 1.5f;
		this.barDelay = 0.5f;
		this.currentStage = 1;

		// Start on level
		this.backgroundAnimator.SetBool("Level 1", true);

		// Button handler
		arrowLeft.tapButtonDelegate = this;
		arrowRight.tapButtonDelegate = this;

		// Repeated calls when returning to this scene are ignored by Authenticate.
		GPAchievementManager.Instance.Authenticate ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Hide logo and show bottom bars delays
		DelayHelper.CountDown(ref this.logoDelay, Time.deltaTime);
		DelayHelper.CountDown(ref this.barDelay, Time.deltaTime);
		
		// Swipe delay for input controls
		DelayHelper.CountDown(ref this.swipeDelay, Time.deltaTime);

		// If hide logo delay expired then hide
		if (this.logoDelay <= 0)
		{
			// Shrink logo
			logo.transform.localScale = Vector3.MoveTowards(logo.transform.localScale, new Vector3(0f, 0f, 1f), 2.5f * Time.deltaTime);

			// Fadeout logo
			logoSR.color = new Color(1f,1f,1f,Mathf.Lerp(logoSR.color.a, 0f, 3f * Time.deltaTime));
		}
	
		// If bar delay expired then show bars
		if (this.barDelay <= 0)
		{
			// Expand bars
			bars.transform.localScale = Vector3.MoveTowards(bars.transform.localScale, new Vector3(1f, 1f, 1f), 3.5f * Time.deltaTime);
			doubleTap.transform.localPosition = Vector3.MoveTowards(doubleTap.transform.localPosition, new Vector3(0f, 0.15f, 0f), 4f * Time.deltaTime);
		}
	}

	private void SwipeLeft()
	{
		if (this.currentStage > 1 && this.swipeDelay <= 0)
		{
			// The state names the move, for example "Level2-1" when going from stage 2 to 1.
			this.backgroundAnimator.Play(string.Format("Level{0}-{1}", this.currentStage, this.currentStage - 1));
			this.currentStage--;
			// Swipes are blocked for 0.25 seconds, so one drag reported on several frames moves
			// only one stage.
			this.swipeDelay = 0.25f;
		}
	}
	
	private void SwipeRight()
	{
		if (this.currentStage < 4 && this.swipeDelay <= 0)
		{
			this.backgroundAnimator.Play(string.Format("Level{0}-{1}", this.currentStage, this.currentStage + 1));
			this.currentStage++;
			this.swipeDelay = 0.25f;
		}
	}

	/// <summary>
	/// The arrows share the swipe path, including its bounds and its 0.25 second block.
	/// </summary>
	public void UserDidTapButton(TapButton button)
	{
		if (button == arrowLeft)
		{
			this.SwipeLeft();
		}
		else if (button == arrowRight)
		{
			this.SwipeRight();
		}
	}
}
