/*
 * Base behaviour for a wrestler. It caches its components in Awake, and each frame it walks
 * through the current strategy and regains stamina. Reset starts every round with
 * RoundStartMovementStrategy and a bow. Because the wrestler is registered as the BowMovement's
 * delegate, the bow's finish swaps in GroundMovementStrategy. Stamina stays within 0 to 100 and
 * drives a UI fill bar.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class SumoWrestler : MonoBehaviour, BowMovementDelegate {
	public enum ActionState {
		Idling, Walking, Jumping, Pushing, Dazed, Bowing, Winning
	}

	public MovementStrategy movementStrategy;

	protected MovementManager movementManager;
	protected SFXManager sfxManager;
	protected Animator animator;
	protected SpriteRenderer spriteRenderer;
	protected float stamina;
	public Image staminaBarFill;
	private ActionState _currentActionState;
	private Vector3 startPosition;
	private bool infiniteStamina;
	private Direction _facingDirection;

	// Use this for initialization
	public virtual void Awake () {
		animator = gameObject.GetComponent<Animator> ();
		spriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		movementManager = gameObject.GetComponent<MovementManager> ();
		// Requires a scene GameObject named SFX that carries an SFXManager.
		sfxManager = GameObject.Find ("SFX").GetComponent<SFXManager>();

		var bow = gameObject.GetComponent<BowMovement> ();
		// Registered in Awake so the delegate is in place before Start calls Reset, which begins
		// the bow.
		bow.bowDelegate = this;
	}

	public virtual void Start () {
		startPosition = gameObject.transform.position;
		Reset ();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		movementStrategy.Walk ();
		// Regains 10 stamina per second; at 60 fps each frame adds about 0.167, so an empty bar
		// refills in 10 seconds.
		RestoreStamina (10 * Time.deltaTime);
	}

	public Vector2 getPosition() {
		return new Vector2 (this.transform.position.x, this.transform.position.y);
	}

	public void setPosition(Vector2 position) {
		this.transform.position = new Vector3(position.x, position.y, 0);
	}

	public Direction facingDirection {
		get {
			return _facingDirection;
		}
		set {
			_facingDirection = value;
			// Only West sets flipX; East, None and every other direction draw unflipped.
			spriteRenderer.flipX = (value == Direction.West);
		}
	}

	public ActionState currentActionState {
		get {
			return _currentActionState;
		}
		set {
			_currentActionState = value;
			foreach (ActionState state in Enum.GetValues(typeof(ActionState))) 
			{
				// Each state name is written as an animator bool that is true only for the new
				// state, so Jumping sets Jumping true and the other six false.
				animator.SetBool(state.ToString (), state == value);
			}

			// The sound named after the state plays on every assignment, even when the state is
			// unchanged.
			sfxManager.PlaySound (value.ToString ());
		}
	}

	public float GetStamina()
	{
		return stamina;
	}

	public void UseStamina(float amount)
	{
		if (infiniteStamina)
			return;

		// Overdrawing clamps to zero instead of refusing: with 30 left, UseStamina(50) leaves 0.
		if (HasEnoughStamina (amount)) {
			stamina -= amount;
		}
		else
		{
			stamina = 0;
		}
		UpdateStaminaBar ();
	}

	public void RestoreStamina(float amount)
	{
		// Capped at 100, so 95 plus 10 gives 100.
		stamina = (stamina + amount <= 100) ? stamina + amount : 100;
		UpdateStaminaBar ();
	}

	public bool HasEnoughStamina(float amount)
	{
		return (stamina - amount >= 0);
	}

	private void UpdateStaminaBar()
	{
		// The bar moves toward the stamina ratio by at most 0.01 per call. With stamina at 50 and
		// the fill at 1.0, it takes 50 calls to settle, and Update keeps it catching up each
		// frame.
		if (staminaBarFill.fillAmount > stamina / 100)
		{
			staminaBarFill.fillAmount -= 0.01f;
		}
		else if (staminaBarFill.fillAmount < stamina / 100)
		{
			staminaBarFill.fillAmount += 0.01f;
		}
	}
	
	public virtual void Reset ()
	{
		// Every round restarts from the bow, with only BowMovement enabled by the new strategy.
		movementStrategy = new RoundStartMovementStrategy (movementManager);
		gameObject.GetComponent<JumpMovement>().setGrounded();
		transform.position = startPosition;
		stamina = 100;

		if (isHidden)
		{
			SetHidden(false);
		}

		movementStrategy.Bow ();
	}

	public bool isHidden {
		get {
			return !spriteRenderer.enabled;
		}
	}

	public void SetHidden(bool hide)
	{
		spriteRenderer.enabled = !hide;
	}

	/*
	 * BowMovementDelegate
	 */
	public void OnBowStart() {
		currentActionState = ActionState.Bowing;
	}

	public void OnBowFinish() {
		movementStrategy = new GroundMovementStrategy (movementManager);
	}
}
