using UnityEngine;

/// <summary>
/// Stuns the wrestler on a hit from above or below while grounded, then restores ground movement.
/// </summary>
public class DazeMovement : MonoBehaviour, Movement 
{
	public float dazedDelay = 1.0f;
	private float _dazedDelay;

	private bool dazed = false;

	private SumoWrestler sumoWrestler;
	private MovementManager movementManager;
	private CameraFreeze cameraFreeze;

	private bool isMovementEnabled = false; 


	private void Start()
	{
		sumoWrestler = gameObject.GetComponent<SumoWrestler> ();
		movementManager = gameObject.GetComponent<MovementManager> ();

		cameraFreeze = GameObject.Find ("Main Camera").GetComponent<CameraFreeze> ();
	}

	private void Update()
	{
		if (_dazedDelay <= 0.0f && dazed)
		{
			// Recovery always returns to ground movement, whatever strategy was set before the
			// daze.
			sumoWrestler.movementStrategy = 
				new GroundMovementStrategy (movementManager);
			
			dazed = false;
		}
		else if (dazed)
		{
			// Counts down by the frame's time, so the daze lasts dazedDelay seconds at any frame
			// rate.
			DelayHelper.CountDown (ref _dazedDelay, Time.deltaTime);
		}
	}

	private void OnCollisionEnter2D(Collision2D c)
    {
		if (c.gameObject.tag != "Player" && c.gameObject.tag != "Enemy") {
			return;
		}

		Vector3 normal = c.contacts [0].normal;

		bool isHorizontal = Mathf.Abs (normal.x) > Mathf.Abs (normal.y);

		bool grounded = gameObject.GetComponent<JumpMovement> ().IsGrounded ();

		if (!isHorizontal && grounded) {
			// Hits freeze the camera for one second.
			cameraFreeze.StartCoroutine (
					cameraFreeze.Pause (1, 0f)
			);

			// We are directly calling the 'Daze' action here since we have the game objects...
			sumoWrestler.movementStrategy.Daze ();
		}
    }

    public void DoMovement()
    {
		if (!isMovementEnabled)
        {
            return;
        }

        _dazedDelay = dazedDelay;
        dazed = true;

        sumoWrestler.movementStrategy = new NoneMovementStrategy(movementManager);
        sumoWrestler.currentActionState = SumoWrestler.ActionState.Dazed;
    }

    public void EnableMovement(bool enable)
    {
		isMovementEnabled = enable;
    }
}
