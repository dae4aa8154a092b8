/*
 * Puts a point in one quarter of the camera area by comparing it to half the width and half the
 * height.
 */
using UnityEngine;

public class MeteorPositionHelper {

    public static ScreenQuadrant GetMeteorPositionQuadrant(Vector3 position, Vector2 cameraSize)
    {
        ScreenQuadrant quadrant;
        // A point exactly on a half line counts as left or lower: with a 17.78 by 10 area, (8.89,
        // 5) is LowerLeft and (10, 3) is LowerRight.
        if (position.x > cameraSize.x / 2f)
        {
            if (position.y > cameraSize.y / 2f)
            {
                quadrant = ScreenQuadrant.UpperRight;
            }
            else
            {
                quadrant = ScreenQuadrant.LowerRight;
            }
        }
        else
        {
            if (position.y > cameraSize.y / 2f)
            {
                quadrant = ScreenQuadrant.UpperLeft;
            }
            else
            {
                quadrant = ScreenQuadrant.LowerLeft;
            }
        }

        return quadrant;
    }

}
