/*
 * Human-controlled wrestler that becomes its InputController's delegate and turns gestures into
 * walking direction, jumps and pushes through the current movement strategy. Each frame it turns
 * to face the enemy until it has won. Win unlocks an achievement chosen by level name and then
 * poses the sprite in the winning state.
 */
using UnityEngine;
using GooglePlayGames;

public class Player : SumoWrestler, InputDelegate {
	public Enemy enemy;
	private InputController inputController;
	private bool won;

	// Use this for initialization
	public override void Start () {
		base.Start ();

		facingDirection = Direction.East;

		inputController = GetComponent<InputController> ();
		inputController.inputDelegate = this;
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update ();

		// After Win, facing stays East instead of tracking the enemy.
		if (won)
			return;

		// A player at x=2 with the enemy at x=-1 gives West, which flips the sprite; equal x gives
		// None.
		facingDirection = VectorHelper.getHorizontalDirection (transform.position.x, enemy.transform.position.x);
	}

	public override void Reset () 
	{
		base.Reset ();
		facingDirection = Direction.East;
		// Walking direction is reset as well, so a West swipe from the previous round does not
		// carry over.
		gameObject.GetComponent<WalkMovement> ().walkingDirection = Direction.East;
	}

	void InputDelegate.OnSingleTap(Touch touch)
	{
		return;
	}

	void InputDelegate.OnLongTap(Touch touch)
	{
		return;
	}

	void InputDelegate.OnDoubleTap(Touch touch)
	{
		// The round-start and air strategies ignore Push, so a double tap acts only once the
		// wrestler is on the ground.
		movementStrategy.Push ();
	}
		
	void InputDelegate.OnSwipe(Touch touch, Direction direction) 
	{
		switch (direction) {
		case Direction.None:
			break;
		case Direction.West:
			gameObject.GetComponent<WalkMovement> ().walkingDirection = Direction.West;
			break;
		case Direction.East:
			gameObject.GetComponent<WalkMovement> ().walkingDirection = Direction.East;
			break;
		case Direction.North:
			movementStrategy.Jump ();
			break;
		case Direction.South:
			break;
		case Direction.NorthWest:
			// The side is set before the jump so a diagonal swipe picks it; a straight North swipe
			// reuses whatever side was last set.
			gameObject.GetComponent<JumpMovement> ().direction = Direction.West;
			movementStrategy.Jump ();
			break;
		case Direction.NorthEast:
			gameObject.GetComponent<JumpMovement> ().direction = Direction.East;
			movementStrategy.Jump ();
			break;
		case Direction.SouthEast:
			break;
		case Direction.SouthWest:
			break;
		}
	}

	#region Win/Lose!
	public void Win()
	{
		// !!! Achievements !!!
		switch (Application.loadedLevelName) {
		case "LevelWater":
			GPAchievementManager.Instance.UnlockAchievement(Achievements.A_BIGGER_SPLASH);
			break;
		case "LevelIce":
			GPAchievementManager.Instance.UnlockAchievement(Achievements.ICE_ICE_BABY);
			break;
		case "LevelSpace":
			GPAchievementManager.Instance.UnlockAchievement(Achievements.A_SMALL_STEP_FOR_ME);
			break;
		case "LevelAir":
			GPAchievementManager.Instance.UnlockAchievement(Achievements.MANFRED_WOULD_BE_PROUD);
			break;
		}

		won = true;

		facingDirection = Direction.East;
		SetHidden (false);
		movementManager.DisableAllScripts ();
		// The winner is drawn on the UI sorting layer, centred at the origin and enlarged 1.35
		// times; assigning Winning then sets the animator flags and plays the Winning sound.
		spriteRenderer.sortingLayerName = "UI";
		gameObject.transform.position = new Vector3 (0, 0, 0);
		gameObject.transform.localScale = new Vector3 (1.35f, 1.35f, 1);
		currentActionState = ActionState.Winning;
	}
	#endregion
}
