/*
 * Runs a match over the rounds array as the killbox's delegate. OnYouWin and OnYouLose funnel into
 * OnRoundEnd, which freezes both wrestlers, shows the win or lose banner and ends the current
 * Round. When the match is decided, it also mutes the music and removes the bars. After the banner
 * delay, Update either starts the next round, resetting wrestlers and level, or shows the results,
 * unlocking a level achievement on a lost match. The match ends after two wins, two losses or the
 * last round.
 */
using UnityEngine;



public class RoundController : MonoBehaviour, KillboxDelegate
{
	public float seconds = 1.5f;
	private float _seconds;

    public GameObject youWin;
    public GameObject youLose;
	public GameObject dojo;

    public Killbox killbox;

    public SumoWrestler player;
    public SumoWrestler enemy;

    public GameObject resultWinText;
    public GameObject resultLoseText;

	public GameObject resultLostAnimation;

	public GameObject results;
	public GameObject resultBackground;

	public Bars bars;

    private bool roundWon = false;
    private bool roundLost = false;

    private bool showResults = false;

	public Round[] rounds;
	private Round currentRound;
	private int currentRoundIndex = 0;

	private bool timerActive = false;

	private SFXManager sfxManager;

	public Animator staminaBarsAnimator;

	public AudioSource backgroundMusic;


	void Start ()
	{
        sfxManager = GameObject.Find("SFX").GetComponent<SFXManager>();
        // Registered before the first round so killbox callbacks reach OnRoundEnd.
        killbox.killboxDelegate = this;

		currentRound = rounds[0];
		startRound (currentRound);
    }
	
	void Update ()
	{
		// Nothing advances until the banner delay set by OnRoundEnd runs out.
		if (_seconds > 0f)
		{
			DelayHelper.CountDown (ref _seconds, Time.deltaTime);
		}
		else if (roundWon) 
		{
			youWin.SetActive (false);

			roundWon = false;

			currentRoundIndex += 1;

			// Counts wins across all ended rounds; reaching 2 ends the match even with rounds
			// left, so wins in rounds 1 and 2 of 3 skip round 3.
			uint totalWon = 0;

			foreach (Round r in rounds)
			{
				if (r.didWinRound () && r.roundDidEnd ()) 
				{
					totalWon += 1;
				}
			}

			if (currentRoundIndex < rounds.Length && totalWon < 2)
			{
				currentRound = rounds [currentRoundIndex];

				startRound (currentRound);
			}
			else 
			{
                //show results
                resultLostAnimation.SetActive(false);
                resultLoseText.SetActive(false);
				// The player is cast to Player just after this, so the player field must hold a
				// Player.
				resultBackground.SetActive(true);

				((Player)player).Win ();
				showResults = true;
				// Restarted so the results panel appears one delay after this.
				_seconds = seconds;
			}
		}
		else if (roundLost) 
		{
			youLose.SetActive (false);

			roundLost = false;

			currentRoundIndex += 1;

			uint totalLost = 0;

			foreach (Round r in rounds)
			{
				if (!r.didWinRound () && r.roundDidEnd ()) 
				{
					totalLost += 1;
				}
			}


			if (currentRoundIndex < rounds.Length && totalLost < 2)
			{
				currentRound = rounds [currentRoundIndex];

				startRound (currentRound);
			}
			else 
			{
				//show results
                resultWinText.SetActive(false);

				showResults = true;

				// unlock the level's achievement for a lost match
				switch (Application.loadedLevelName)
				{
				case "LevelWater":
					GPAchievementManager.Instance.UnlockAchievement (Achievements.SLEEPING_WITH_THE_FISHES);
					break;
				case "LevelIce":
					// The ice achievement needs the dojo's x scale to still be at least 0.2 when
					// the match is lost.
					if (dojo.transform.localScale.x >= .2f)
					{
						GPAchievementManager.Instance.UnlockAchievement (Achievements.SLIPPERY_SLOPE);
					}
					break;
				case "LevelSpace":
					GPAchievementManager.Instance.UnlockAchievement (Achievements.IS_THAT_YOU_MATT_KOWALSKI);
					break;
				case "LevelAir":
					GPAchievementManager.Instance.UnlockAchievement (Achievements.KAMIKAZE);
					break;
				}
			}
		}
		else if (showResults) 
		{
			showResults = false;

			// begin results animation here

			results.SetActive (true);
		}
	}

	private void startRound(Round round)
	{
		// Wrestlers and the level's dojo are reset before the round starts its timer and banner.
		Reset ();

		currentRound = round;

		// Only later rounds trigger the bars' round start; the first round skips it.
		if (round != rounds [0]) {
			bars.StartRound ();
		}

		round.StartRound ();
	}

	private void Reset()
	{
        player.Reset();
        enemy.Reset();

		// Water and Air share the water reset; other level names reset only the wrestlers.
		if (Application.loadedLevelName == "LevelWater" || Application.loadedLevelName == "LevelAir")
        {
            resetWaterLevel();
        }
		else if (Application.loadedLevelName == "LevelIce")
        {
            resetIceLevel();
        }
        else if (Application.loadedLevelName == "LevelSpace")
        {
            resetSpaceLevel();
        }
    }

    private void resetWaterLevel()
    {
        dojo.GetComponent<WaterDojo>().angle = 0;
    }

    private void resetSpaceLevel()
    {
        dojo.GetComponent<MoonDojo>().Reset();
    }

    private void resetIceLevel()
    {
        dojo.transform.localScale = dojo.GetComponent<IceDojo>().originalWidth;
    }

    private void stopMovement()
    {
        player.movementStrategy = new NoneMovementStrategy(player.gameObject.GetComponent<MovementManager>());
		player.currentActionState = SumoWrestler.ActionState.Idling;

        enemy.movementStrategy = new NoneMovementStrategy(enemy.gameObject.GetComponent<MovementManager>());
		enemy.currentActionState = SumoWrestler.ActionState.Idling;
    }

    private void OnRoundEnd(bool won)
    {
        // Ignores repeat reports while a round's outcome is still pending, such as both wrestlers
        // hitting the killbox.
        if (roundWon || roundLost) {
            return;
        }
        
        stopMovement();

        roundWon = won;
        roundLost = !won;

        youWin.SetActive(won);
        youLose.SetActive(!won);

		_seconds = seconds;

		currentRound.EndRound (won);

		// Counted after EndRound so the round just ended is included.
		uint totalWon = 0;
		uint totalLost = 0;

		foreach (Round r in rounds)
		{
			if (r.didWinRound () && r.roundDidEnd()) 
			{
				totalWon += 1;
			}
			else if(r.roundDidEnd())
			{
				totalLost += 1;
			}
		}

		// currentRoundIndex is only advanced later in Update, hence the +1 in the last-round
		// check.
		if(currentRoundIndex + 1 >= rounds.Length || totalWon == 2 || totalLost == 2)
		{
			backgroundMusic.mute = true;

			if (!roundWon) 
			{
				sfxManager.PlaySound ("Losing");
			}

			bars.EndGame ();

			staminaBarsAnimator.SetBool ("RemoveBars", true);
		}
		else
		{
			bars.EndRound ();
		}
    }

    public void OnYouWin()
    {
        OnRoundEnd(true);
    }

    public void OnYouLose()
    {
        OnRoundEnd(false);
    }
}
