using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Polls touches every frame. Taps go out for each touch, and swipes and long taps only for the
/// first touch.
/// </summary>
public class InputController : MonoBehaviour {

    private static float doubleTapDelay = 0.5f;
    public InputDelegate inputDelegate;

    // Update is called once per frame
    void Update()
    {
        List<Touch> touches = new List<Touch>();
        touches.AddRange(Input.touches);

        if (touches.Count > 0)
        {
            foreach (Touch touch in touches)
            {
                // There is no phase check, so OnDoubleTap fires on every frame that the touch
                // keeps tapCount 2.
                if (touch.tapCount == 2)
                {
                    if (inputDelegate != null)
                    {
                        inputDelegate.OnDoubleTap(touch);
                    }
                }
                else if (touch.tapCount == 1)
                {
                    if (inputDelegate != null)
                    {
                        inputDelegate.OnSingleTap(touch);
                    }
                }
            }

            // Only the first touch drives swipes and long taps.
            Touch t = touches[0];

            switch (t.phase)
            {

                case TouchPhase.Moved:
                    // deltaPosition is in pixels since the last frame, so the thresholds below
                    // depend on swipe speed and screen density.
                    Vector2 delta = t.deltaPosition;

                    // A diagonal needs |y| > 10 and |x| > 5, but sends a direction only when |x| >
                    // 10. A delta of (7, 15) sends nothing.
                    if ( (delta.y > 10f || delta.y < -10f) && (delta.x > 5f || delta.x < -5f))
                    {
                        // NSWE Hack
                        if (delta.x > 10f)
                        {
                            if (inputDelegate != null)
                            {
                                if (delta.y > 10f)
                                {
                                    inputDelegate.OnSwipe(t, Direction.NorthEast);
                                }
                                else
                                {
                                    inputDelegate.OnSwipe(t, Direction.SouthEast);
                                }
                            }
                        }
                        else if (delta.x < -10f)
                        {
                            if (inputDelegate != null)
                            {
                                if (delta.y > 10f)
                                {
                                    inputDelegate.OnSwipe(t, Direction.NorthWest);
                                }
                                else
                                {
                                    inputDelegate.OnSwipe(t, Direction.SouthWest);
                                }
                            }
                        }
                    }
                    else if (delta.y < 10 && delta.y > -10f)
                    {
                        // East West
                        if (delta.x > 20f)
                        {
                            if (inputDelegate != null)
                            {
                                inputDelegate.OnSwipe(t, Direction.East);
                            }
                        }
                        else if (delta.x < -20f)
                        {
                            if (inputDelegate != null)
                            {
                                inputDelegate.OnSwipe(t, Direction.West);
                            }
                        }
                    }
                    else if (delta.x < 10f && delta.x > -10f)
                    {
                        // North South
                        if (delta.y > 20f)
                        {
                            if (inputDelegate != null)
                            {
                                inputDelegate.OnSwipe(t, Direction.North);
                            }
                        }
                        else if (delta.y < -20f)
                        {
                            if (inputDelegate != null)
                            {
                                inputDelegate.OnSwipe(t, Direction.South);
                            }
                        }
                    }
                    break;

                // Fires on every frame the finger stays still, with no minimum hold time.
                case TouchPhase.Stationary:
                    if (inputDelegate != null)
                    {
                        inputDelegate.OnLongTap(t);
                    }
                    break;
            }
        }

        if (doubleTapDelay > 0) {
            doubleTapDelay -= Time.fixedDeltaTime;
        }
    }

}
