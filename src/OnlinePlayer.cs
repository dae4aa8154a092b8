/*
 * A Player whose Start only defers to the base implementation.
 */
using UnityEngine;

public class OnlinePlayer : Player 
{
	public override void Start()
	{
		base.Start ();
	}
}
