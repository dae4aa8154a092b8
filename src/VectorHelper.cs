/*
 * Static helpers that reduce a position difference along one axis to a compass direction, plus a
 * 2D distance that ignores z.
 */
using UnityEngine;

public class VectorHelper {
	public static Direction getHorizontalDirection(float xPositionA, float xPositionB) {
		var distanceBetween = xPositionB - xPositionA;
		// The difference is reduced to its sign and then matched against Vector2.left.x (-1) or
		// Vector2.right.x (1). A at 3 and B at 5 gives 1, which is East; equal positions stay 0
		// and give None.
		if (distanceBetween != 0) 
			distanceBetween = distanceBetween > 0 ? 1 : -1;

		if (distanceBetween == Vector2.left.x)
			return Direction.West;
		if (distanceBetween == Vector2.right.x)
			return Direction.East;

		return Direction.None;
	}

	public static Direction getVerticalDirection(float yPositionA, float yPositionB) {
		var distanceBetween = yPositionB - yPositionA;
		// The same sign test on y: a positive difference gives North, a negative one South.
		if (distanceBetween != 0) 
			distanceBetween = distanceBetween > 0 ? 1 : -1;
		
		if (distanceBetween == Vector2.up.y)
			return Direction.North;
		if (distanceBetween == Vector2.down.y)
			return Direction.South;
		
		return Direction.None;
	}

	public static float distanceBetween2Positions(Vector3 positionA, Vector3 positionB) {
		// z is dropped, so two points that differ only in depth are at distance 0.
		return Vector2.Distance (new Vector2(positionA.x, positionA.y), new Vector2(positionB.x, positionB.y));
	}
}
