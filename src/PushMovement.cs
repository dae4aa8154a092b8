/*
 * Performs a push on a second wrestler. DoMovement, when enabled, not already pushing and with 15
 * stamina, starts a timed push and spends the stamina. If the target is within 3 units it also
 * spawns a hit bubble on the facing side, briefly freezes the camera and sets a velocity in the
 * facing direction. Update slides the target by that velocity each frame until the timer runs out.
 */
using UnityEngine;

public class PushMovement : MonoBehaviour, Movement 
{
	public SumoWrestler wrestler;
	public SumoWrestler wrestlerToPush;

	public float pushVelocity = 15f;
	public float pushDelay = 1.5f; 				// resets to push delay;

	private float _pushVelocity;
	private float _pushDelay;
	private bool isMovementEnabled = false; 
	private bool isPushing = false;

	private bool inRange = false; 

	private CameraFreeze cameraFreeze;
    private GameObject hitBubblePrefab;

	enum Distance
	{
		InRange,
		Nearby,
		Far,
	}

	void Start () 
	{
        hitBubblePrefab = (GameObject)Resources.Load("Prefabs/Props/HitBubble", typeof(GameObject));
		cameraFreeze = GameObject.Find ("Main Camera").GetComponent<CameraFreeze> ();
	}

	void Update () 
	{
		if (isPushing && _pushDelay > 0f)
        {
			// Counts down by the frame's time, so the push lasts pushDelay seconds at any frame rate.
			DelayHelper.CountDown (ref _pushDelay, Time.deltaTime);
        }
        else 
        {
			isPushing = false;

        }
		if (isPushing)
        {
			Vector3 position = wrestlerToPush.transform.position;
			// Moves the target's transform directly; with defaults, 15 units per second over 1.5
			// seconds shifts it about 22.5 units.
			position.x += _pushVelocity * Time.deltaTime;

			wrestlerToPush.transform.position = position;
        }
	}

	public void DoMovement()
	{
		if (!isMovementEnabled || isPushing || !wrestler.HasEnoughStamina (15f))
		{
			return;
		}

		isPushing = true;
		_pushDelay = pushDelay;

		if (GetDistance () == Distance.InRange)
		{
            Vector3 leftPos = wrestler.transform.position;
            // The bubble sits 1.5 collider half-widths from the pusher's centre, on whichever side
            // it faces.
            leftPos.x -= (wrestler.GetComponent<CircleCollider2D>().bounds.extents.x * 1.5f);

            Vector3 rightPos = wrestler.transform.position;
            rightPos.x += (wrestler.GetComponent<CircleCollider2D>().bounds.extents.x * 1.5f);

            Instantiate(hitBubblePrefab, (wrestler.facingDirection == Direction.West) ? leftPos : rightPos, Quaternion.Euler(Vector3.zero));

            _pushVelocity = (wrestler.facingDirection == Direction.West) ?          pushVelocity * -1f  :
				pushVelocity;

			cameraFreeze.StartCoroutine (cameraFreeze.Pause (0.25f, 0f));
		}
		else
		{
			// A push out of range still runs the timer and spends stamina but moves nothing.
			_pushVelocity = 0; // dont move :P
		}

		wrestler.currentActionState = SumoWrestler.ActionState.Pushing;
		wrestler.UseStamina (15f);
	}

    public void EnableMovement(bool enable)
    {
		isMovementEnabled = enable;
    }

	private Distance GetDistance()
	{
		// Same 3 and 5 unit bands as the computer enemy uses.
		var distance = VectorHelper.distanceBetween2Positions (wrestler.transform.position, wrestlerToPush.transform.position);

		if (distance > 5f)
		{
			return Distance.Far;
		}
		else if (distance > 3f && distance <= 5f)
		{
			return Distance.Nearby;
		}
		else
		{
			return Distance.InRange;
		}
	}
}
