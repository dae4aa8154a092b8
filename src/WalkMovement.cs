/*
 * Moves a wrestler horizontally in walkingDirection. Speed ramps up while DoMovement is called
 * each frame and ramps down otherwise. Nothing moves while movement is disabled.
 */
using UnityEngine;

public class WalkMovement : MonoBehaviour, Movement {

    public float WalkVelocity = 0.15f;          // max Speed
    public float WalkAcceleration = 0.01f;      // acceleration and deceleration rate.

    private bool isWalking = false;
    private float _walkVelocity;
    private SumoWrestler sumoWrestler;
    public Direction walkingDirection;
    private bool isMovementEnabled = false; 

    void Start()
    {
        sumoWrestler = gameObject.GetComponent<SumoWrestler>();
    }

    void Update()
    {
        if (!isMovementEnabled)
        {
            return;
        }
        
        if (isWalking)
        {
            // Velocity grows by WalkAcceleration per second up to WalkVelocity; with defaults,
            // reaching 0.15 takes 15 seconds. It can overshoot by one frame's increment before the
            // next frame clamps it.
            _walkVelocity = (_walkVelocity < WalkVelocity) ?   _walkVelocity 
                                                            + (WalkAcceleration * Time.deltaTime)    :
                                                                WalkVelocity;
        }             
        else
        {
            // Decelerates at the same rate, so with defaults stopping from full speed also takes
            // 15 seconds.
            _walkVelocity = (_walkVelocity > 0) ?   _walkVelocity 
                                                    - (WalkAcceleration * Time.deltaTime)    :
                                                        0;
        }

        Vector3 position = transform.position;

        if(walkingDirection == Direction.West)
        {
            position.x -= _walkVelocity  * Time.deltaTime;
        }
        else if (walkingDirection == Direction.East)
        {
            position.x += _walkVelocity * Time.deltaTime;
        }

        transform.position = position;

        // Reset walking to false every Update, 
        // Unless you call the doMovement function. 
        isWalking = false;
    }

    public void DoMovement()
    {
        if (!isMovementEnabled)
        {
            return;
        }

        // Must be called every frame to keep accelerating, because Update clears isWalking after
        // moving.
        isWalking = true;
        sumoWrestler.currentActionState = SumoWrestler.ActionState.Walking;
    }

    public void EnableMovement(bool enable)
    {
		isMovementEnabled = enable;
    }
}
