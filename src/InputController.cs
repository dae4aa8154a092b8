/*
 * Turns each frame's touches into calls on inputDelegate. Taps are reported for every touch on the
 * frame it begins. Swipes and long taps are read only from the first touch: a swipe from that
 * frame's finger movement, a long tap from how long the finger has been still.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputController : MonoBehaviour {

    private static float doubleTapDelay = 0.5f;
    public float longTapDelay = 0.5f;
    /// <summary>
    /// Null is allowed; every call checks it, and without a delegate nothing is reported.
    /// </summary>
    public InputDelegate inputDelegate;

    /// <summary>
    /// Seconds the first finger has stayed still; reset whenever it moves, lifts or leaves the
    /// screen.
    /// </summary>
    private float holdTime;

    // Update is called once per frame
    void Update()
    {
        // The touches are copied into a list so the first one can be read by index.
        List<Touch> touches = new List<Touch>();
        touches.AddRange(Input.touches);

        // A long tap needs the first finger to rest without a break.
        if (touches.Count == 0 || touches[0].phase != TouchPhase.Stationary)
        {
            holdTime = 0f;
        }

        if (touches.Count > 0)
        {
            foreach (Touch touch in touches)
            {
                // A tap goes out once, on the frame its touch begins.
                if (touch.tapCount == 2 && touch.phase == TouchPhase.Began)
                {
                    if (inputDelegate != null)
                    {
                        inputDelegate.OnDoubleTap(touch);
                    }
                }
                else if (touch.tapCount == 1 && touch.phase == TouchPhase.Began)
                {
                    if (inputDelegate != null)
                    {
                        inputDelegate.OnSingleTap(touch);
                    }
                }
            }

            // Only the first touch is used for the gestures below.
            Touch t = touches[0];

            switch (t.phase)
            {

                case TouchPhase.Moved:
                    // deltaPosition is this frame's movement, so a long swipe can report on
                    // several frames; LevelSelectController throttles them with swipeDelay.
                    Vector2 delta = t.deltaPosition;

                    // A diagonal needs both |x| and |y| above 10; a smaller |x| leaves a north or
                    // south swipe, and a delta of (7, 15) is too short for one.
                    if ( (delta.y > 10f || delta.y < -10f) && (delta.x > 10f || delta.x < -10f))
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

                // Fires once, when the finger has stayed still for longTapDelay seconds of real time.
                case TouchPhase.Stationary:
                    if (holdTime < longTapDelay)
                    {
                        // Unscaled time keeps the hold length the same while CameraFreeze slows
                        // the game.
                        holdTime += Time.unscaledDeltaTime;
                        // After the call holdTime is at least longTapDelay, so the test above
                        // stops further long taps until holdTime is reset.
                        if (holdTime >= longTapDelay && inputDelegate != null)
                        {
                            inputDelegate.OnLongTap(t);
                        }
                    }
                    break;
            }
        }

        if (doubleTapDelay > 0) {
            doubleTapDelay -= Time.fixedDeltaTime;
        }
    }

}
