/*
 * Lowers a countdown in place and stops it at zero.
 */
using UnityEngine;

public class DelayHelper {
	
	public static void CountDown(ref float delay, float deltaTime)
    {
		// With 0.1 left and a deltaTime of 0.25 the result is 0, never -0.15.
		delay = (((delay - deltaTime) > 0) ? (delay - deltaTime) : 0);
	}
}
