using UnityEngine;

public class RoundStartMovementStrategy : MovementStrategy {
	private MovementManager movementManager;

	/// <summary>
	/// Set on every Reset. Only bowing can happen until OnBowFinish replaces it with
	/// GroundMovementStrategy.
	/// </summary>
	public RoundStartMovementStrategy(MovementManager movementManager)
	{
		this.movementManager = movementManager;
		this.movementManager.DisableAll ();

		this.movementManager.Enable ("BowMovement");
	}

	public void Bow()
	{
		movementManager.Get ("BowMovement").DoMovement ();
	}

	public void Walk()
	{
		// no-op
	}
	
	public void Jump()
	{
		// no-op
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
