/*
 * Drives a computer wrestler each frame: it faces the player, ticks its own push and jump
 * cooldowns and picks an action from its distance to the player. Near or past either dojo edge it
 * walks toward the player, and pushes or jumps when stamina and cooldowns allow. Otherwise it
 * pushes or backs away at close range, walks in and jumps when nearby, and walks in when far.
 */
using UnityEngine;

public class ComputerEnemy : Enemy 
{
    public SumoWrestler player;

    private float pushDelay;
    private float jumpDelay;

    protected enum PlayerDistance
    {
        InRange,
        Nearby,
        Far,
    }

    public override void Start()
    {
        base.Start();
        facingDirection = Direction.West;
    }

    public override void Reset()
    {
        base.Reset();
        facingDirection = Direction.West;
        
        // Walking direction is reset too, since WalkMovement keeps its last direction between
        // rounds.
        gameObject.GetComponent<WalkMovement>().walkingDirection = Direction.West;
    }

    public override void Update()
    {
        base.Update();

        // Get direction based on distance towards Player.
        facingDirection = VectorHelper.
			getHorizontalDirection(
					transform.position.x, 
					player.transform.position.x
			);

		if (pushDelay > 0)
        {
			DelayHelper.CountDown (ref pushDelay, Time.deltaTime);
        }

        if (jumpDelay > 0)
        {
			DelayHelper.CountDown (ref jumpDelay, Time.deltaTime);
        }

        // When outside, come back to the dojo.
        if (transform.position.x + (spriteRenderer.bounds.size.x)   >   GameObject.Find("Dojo").GetComponent<EdgeCollider2D>().bounds.max.x ||
			transform.position.x - (spriteRenderer.bounds.size.x)   <   GameObject.Find("Dojo").GetComponent<EdgeCollider2D>().bounds.min.x)
        {
            // The edge test allows one sprite width on each side, so this branch starts a width
            // before the wrestler actually crosses an edge.
            gameObject.GetComponent<WalkMovement>().walkingDirection = facingDirection;

			if (getPlayerDistance () == PlayerDistance.InRange &&
                HasEnoughStamina(15f) &&
				pushDelay <= 0)
			{
				movementStrategy.Push ();
                pushDelay = 1.0f;
                jumpDelay = 1.0f;

			}
			else if (HasEnoughStamina(10f) && 
                        currentActionState != ActionState.Jumping && 
						getPlayerDistance () != PlayerDistance.Far && 
							jumpDelay <= 0)
			{
				gameObject.GetComponent<JumpMovement> ().direction = facingDirection;
				movementStrategy.Jump ();
                jumpDelay = 1.0f;
                
            }
        }
        else
        {
			switch (getPlayerDistance ())
			{
				case PlayerDistance.InRange:
				{
					// Away from the player, used to back off when a push cannot be made.
					Direction oppositeDirection = (facingDirection == Direction.West ? Direction.East : Direction.West);

					if (HasEnoughStamina (15f) && 
						
						gameObject.GetComponent<JumpMovement> ().IsGrounded() &&
						pushDelay <= 0)
					{
                        // After this push the jump cooldown (1.5 s) outlasts the push cooldown
                        // (1.0 s); the Nearby jump below reverses these.
                        jumpDelay = 1.5f;
                        pushDelay = 1.0f;

                        movementStrategy.Push ();
                    }
					else 
					{
						gameObject.GetComponent<WalkMovement> ().walkingDirection = oppositeDirection;
					}

					break;
				}
				case PlayerDistance.Nearby:
				{
					gameObject.GetComponent<WalkMovement> ().walkingDirection = facingDirection;

					// Jumping from mid range needs 35 stamina, against 10 in the edge branch.
					if (HasEnoughStamina (35f) && 
						jumpDelay <= 0)
					{
						gameObject.GetComponent<JumpMovement> ().direction = facingDirection;
						movementStrategy.Jump ();
                        pushDelay = 1.5f;
                        jumpDelay = 1.0f;

                    }

					break;
				}
				case PlayerDistance.Far:
				{
					gameObject.GetComponent<WalkMovement> ().walkingDirection = facingDirection;
					break;
				}
			}
        }
    }

	private PlayerDistance getPlayerDistance()
	{
		// Bands: above 5 is Far, above 3 up to 5 is Nearby, 3 or less is InRange; for example, a
		// distance of 4 gives Nearby.
		var distance = VectorHelper.distanceBetween2Positions (transform.position, player.transform.position);

		if (distance > 5f)
		{
			return PlayerDistance.Far;
		}
		else if (distance > 3f && distance <= 5f)
		{
			return PlayerDistance.Nearby;
		}
		else
		{
			return PlayerDistance.InRange;
		}
	}
}
