/*
 * Shows one round's banner, timer and result. StartRound plays the gong, shows the round text and
 * starts a running timer. EndRound stops the timer, records the outcome and tints the background
 * green or red, with the indicator also red on a loss. It then draws the elapsed time as four
 * digit sprites. Update hides the round text, then the result indicator, once the shared seconds
 * countdown has run out.
 */
using UnityEngine;

public class Round : MonoBehaviour
{
	public GameObject roundText;
	public GameObject roundResultIndicator;
	public float seconds = 1.5f;
	private float _seconds;

	private bool roundWon = false;
	private bool roundEnded = false;

	/// <summary>
	/// Elapsed seconds, accumulated in Update while the round is active.
	/// </summary>
	private float timer = 0f;
	private bool isTimerActive = false;

	public GameObject roundTime;

	public SpriteRenderer roundBackground;

	private SFXManager sfxManager;

	// Use this for initialization
	void Start ()
	{
        sfxManager = GameObject.Find("SFX").GetComponent<SFXManager>();
	}

	public void StartRound()
	{
		isTimerActive = true;

		sfxManager.PlaySound ("Gong");
		roundText.GetComponent<SpriteRenderer> ().enabled = true;

		_seconds = seconds;
	}

	public void EndRound(bool didWin)
	{
		isTimerActive = false;

		roundWon = didWin;
		roundEnded = true;

		roundResultIndicator.GetComponent<SpriteRenderer> ().enabled = true;

		if (!roundWon) 
		{
			roundBackground.color = new Color(151f / 255f, 62f / 255f, 59f / 255f);
			roundResultIndicator.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
		}
		else 
		{
			roundBackground.color = new Color(91f / 255f, 151f / 255f, 59f / 255f);
		}

		_seconds = seconds;

		SetTime ();
	}

	private void SetTime()
	{
		roundTime.SetActive (true);

		// Uses the first four sprite renderers found under roundTime, in order: minute tens,
		// minute ones, second tens, second ones.
		SpriteRenderer[] numbers = roundTime.GetComponentsInChildren<SpriteRenderer>();

		// For example, 125.7 s gives m = 2 and s = 5, shown as 02:05; single digits fill the ones
		// sprite and the tens stay at the 0 sprite.
		float m = Mathf.Floor(timer / 60f);
		float s = Mathf.FloorToInt(timer % 60f);

		Sprite minuteOne = Resources.Load<Sprite>("Numbers/" + "0");
		Sprite minuteTwo = Resources.Load<Sprite>("Numbers/" + "0");

		Sprite secondOne = Resources.Load<Sprite>("Numbers/" + "0");
		Sprite secondTwo = Resources.Load<Sprite>("Numbers/" + "0");


		if (m.ToString().Length == 2) 
		{
			minuteOne = Resources.Load<Sprite>("Numbers/" + m.ToString()[0]);
			minuteTwo = Resources.Load<Sprite>("Numbers/" + m.ToString()[1]);
		}
		else if (m.ToString().Length == 1)
		{
			minuteTwo = Resources.Load<Sprite>("Numbers/" + m.ToString()[0]);
		}

		if (s.ToString().Length == 2)
		{
			secondOne = Resources.Load<Sprite>("Numbers/" + s.ToString()[0]);
			secondTwo = Resources.Load<Sprite>("Numbers/" + s.ToString()[1]);
		}
		else if (s.ToString().Length == 1)
		{
			secondTwo = Resources.Load<Sprite>("Numbers/" + s.ToString()[0]);
		}

		numbers[0].sprite = minuteOne;
		numbers[1].sprite = minuteTwo;

		numbers[2].sprite = secondOne;
		numbers[3].sprite = secondTwo;
	}

	// Update is called once per frame
	void Update ()
	{
		if (isTimerActive) {
			timer += Time.deltaTime;
		}

		// Both StartRound and EndRound reset this countdown; after it ends, one hide happens per
		// frame, round text first.
		if (_seconds > 0f)
		{
			DelayHelper.CountDown (ref _seconds, Time.deltaTime);
		}
		else if(roundText.GetComponent<SpriteRenderer> ().enabled) 
		{
			roundText.GetComponent<SpriteRenderer> ().enabled = false;
		}
		else if(roundResultIndicator.GetComponent<SpriteRenderer> ().enabled)
		{
			roundResultIndicator.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}


	/* 
	 * Public getters
	*/
	public bool didWinRound()
	{
		return roundWon;
	}

	public bool roundDidEnd()
	{
		return roundEnded;
	}


}
