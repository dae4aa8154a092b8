/*
 * Strategy that calls DisableAll on construction, keeps no reference to the manager and ignores
 * every action.
 */
using UnityEngine;

public class NoneMovementStrategy: MovementStrategy  {
	public NoneMovementStrategy(MovementManager movementManager)
	{
		movementManager.DisableAll ();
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
