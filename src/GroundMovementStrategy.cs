/*
 * Strategy for a grounded wrestler. Its constructor calls DisableAll and then enables the walk,
 * jump, daze and push movements, and each action except Bow forwards to the matching movement's
 * DoMovement. SumoWrestler installs it when a bow finishes.
 */
using UnityEngine;

public class GroundMovementStrategy: MovementStrategy {
	private MovementManager movementManager;

	public GroundMovementStrategy(MovementManager movementManager)
	{
		this.movementManager = movementManager;
		this.movementManager.DisableAll ();

		this.movementManager.Enable ("WalkMovement");
		this.movementManager.Enable ("JumpMovement");
		this.movementManager.Enable ("DazeMovement");
		this.movementManager.Enable ("PushMovement");
	}
	public void Bow()
	{
		// no-op
	}

	public void Walk()
	{
		// SumoWrestler.Update calls this every frame, so walking is driven continuously while this
		// strategy is active.
		movementManager.Get ("WalkMovement").DoMovement ();
	}
	
	public void Jump()
	{
		movementManager.Get ("JumpMovement").DoMovement ();
	}

	public void Push()
	{
		movementManager.Get ("PushMovement").DoMovement ();
	}
	public void Daze()
	{
		movementManager.Get ("DazeMovement").DoMovement ();
	}
}
