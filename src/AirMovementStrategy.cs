/*
 * Movement strategy for a wrestler in the air. Its constructor calls DisableAll and then enables
 * only JumpMovement, and all five actions do nothing when called.
 */
using UnityEngine;

public class AirMovementStrategy: MovementStrategy {
	private MovementManager movementManager;

	public AirMovementStrategy(MovementManager movementManager)
	{
		this.movementManager = movementManager;
		this.movementManager.DisableAll ();

		this.movementManager.Enable ("JumpMovement");
	}
	public void Bow()
	{
		// no-op
	}

	public void Walk()
	{
		// no-op
	}
	
	public void Jump()
	{
		return;
	}

	public void Push()
	{
		// no-op
	}
	public void Daze()
	{
		// no-op
	}
}
