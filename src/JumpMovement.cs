/*
 * Moves a wrestler by writing its transform directly. While jumping, FixedUpdate adds a decaying
 * jump impulse and horizontal drift. It then applies gravity if the wrestler's strategy is
 * AirMovementStrategy, or otherwise snaps it onto the dojo by raycast. Dojo collisions swap the
 * strategy between ground and air and end a jump, shaking the camera and playing a sound on a
 * landing. A jump needs movement enabled, no jump in progress and 10 stamina, which it spends.
 */
using UnityEngine;

public class JumpMovement : MonoBehaviour, Movement {
    
    public Direction direction = Direction.None;

    public float jumpPower = 1.5f;          // inital power.
    /// <summary>
    /// Subtracted from _jumpPower every physics step, unscaled by time, so with defaults the
    /// per-step rise goes 1.5, 1.4, 1.3 and reaches zero around the 16th step.
    /// </summary>
    public float jumpAcceleration = 0.1f;   // deceleration power.
    public float gravity = 0.65f;           // gravity that brings you down.

    private float _jumpPower;
    private bool isJumping = false;
    private bool grounded = true;
    private SumoWrestler sumoWrestler;
    private MovementManager movementManager;
    private SpriteRenderer spriteRenderer;
    private SFXManager sfxManager;
    private Vector3 position;
    /// <summary>
    /// Set when the wrestler leaves the dojo without jumping; while set, touching the dojo again
    /// does not count as a landing.
    /// </summary>
    private bool fellOff = false;
    private CameraShake cameraShake;
    private float shakeDelay = 0.4f;
    private float _shakeDelay;
    private bool isMovementEnabled = false; 

    void Start () {
        sumoWrestler = gameObject.GetComponent<SumoWrestler>();
        movementManager = gameObject.GetComponent<MovementManager>();
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        sfxManager = GameObject.Find("SFX").GetComponent<SFXManager>();
        cameraShake = GameObject.Find("Main Camera").GetComponent<CameraShake>();
    }

	void Update()
	{
		if (cameraShake.isShaking && _shakeDelay <= 0f)
		{
			cameraShake.StopShaking (gameObject);
		}
		else if (cameraShake.isShaking)
        {
			DelayHelper.CountDown (ref _shakeDelay, Time.deltaTime);
        }
	}

	void FixedUpdate()
	{
		position = transform.position;

		if (isJumping)
        {
            position.y  +=  _jumpPower;
            _jumpPower  -=  jumpAcceleration;

            if (direction == Direction.West)
            {
                position.x -= 7.5f * Time.deltaTime;
            }
            else if (direction == Direction.East)
            {
                position.x += 7.5f * Time.deltaTime;
            }
        }

        // The strategy is compared by type name: gravity applies only under the air strategy, and
        // any other strategy keeps the wrestler pinned to the dojo surface.
        if (sumoWrestler.movementStrategy.GetType().ToString() == "AirMovementStrategy")
        {
            position.y -= gravity * Time.deltaTime;
        }
        else
        {
            StayGrounded();
        }
        
        transform.position = position;
    }

    public bool IsGrounded()
    {
        return grounded;
    }

    // Find the distance to the edge of the dojo, and move the player on top of it.
    private void StayGrounded()
    {
        // Both rays only hit the Dojo layer within 10 units; if neither hits, distance stays 0 and
        // only the half-height offset is added.
        int mask = (1 << LayerMask.NameToLayer("Dojo"));

        float distance = 0f;

        RaycastHit2D upHit      = Physics2D.Raycast(gameObject.transform.position, Vector2.up, 10f, mask);
        RaycastHit2D downHit    = Physics2D.Raycast(gameObject.transform.position, Vector2.down, 10f, mask);

        if (upHit.collider != null)
        {
            distance = upHit.distance;
        }
        else if (downHit.collider != null)
        {
            // A hit below yields a negative distance; for example, a surface 2 units down with
            // half-height 0.5 shifts the wrestler by -1.5, leaving its centre half a height above
            // the surface.
            distance = downHit.distance * -1f;
        }

        position.y += distance + (spriteRenderer.bounds.size.y / 2f);
    }

    private void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.tag == "dojo" && !fellOff)
        {
			if (isJumping) 
			{
				_shakeDelay = shakeDelay;

				cameraShake.StartShaking (gameObject);
				sfxManager.PlaySound ("Landing");
			}

            if ( sumoWrestler.movementStrategy.GetType().ToString() == "AirMovementStrategy" )
            {
                sumoWrestler.movementStrategy = new GroundMovementStrategy(movementManager);
            }

			grounded = true;
			isJumping = false;
        }
    }

    private void OnCollisionExit2D(Collision2D c)
    {
        if (c.gameObject.tag == "dojo")
        {
			fellOff = !isJumping;

            if(sumoWrestler.movementStrategy.GetType().ToString() == "GroundMovementStrategy")
            {
                sumoWrestler.movementStrategy = new AirMovementStrategy(movementManager);
            }
        }
    }
	/// <summary>
	/// Forces the landed state without the collision path, leaving the strategy and fellOff
	/// untouched.
	/// </summary>
	public void setGrounded()
	{
		grounded = true;
		isJumping = false;
	}

    public void DoMovement()
    {
		if (!isMovementEnabled || isJumping || !sumoWrestler.HasEnoughStamina (10f))
        {
            // Not allowed to Jump twice :D
            return;
        }
        
        if (direction != Direction.None)
        {
            gameObject.GetComponent<WalkMovement>().walkingDirection = direction;
        }

        isJumping = true;
        _jumpPower = jumpPower;
        grounded = false;

        sumoWrestler.currentActionState = SumoWrestler.ActionState.Jumping;
        fellOff = false;

        sumoWrestler.UseStamina (10f);
    }

    public void EnableMovement(bool enable)
    {
		isMovementEnabled = enable;
    }

}
