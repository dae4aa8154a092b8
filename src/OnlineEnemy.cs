/*
 * An Enemy whose Start only defers to the base implementation.
 */
using UnityEngine;

public class OnlineEnemy : Enemy
{
	public override void Start()
	{
		base.Start ();
	}
}
