/*
 * Runs a timed bow: DoMovement sets the countdown and raises OnBowStart on the delegate, then
 * Update ticks it each frame until it reaches zero and raises OnBowFinish once.
 */
using UnityEngine;

public class BowMovement : MonoBehaviour, Movement
{
	public float bowDelay = 1.5f;
	private float _bowDelay; // resets to bow delay
	private bool bowing = false;
	private bool isMovementEnabled = false;

	private SumoWrestler sumoWrestler;

	public BowMovementDelegate bowDelegate;


	void Awake()
	{
		sumoWrestler = gameObject.GetComponent<SumoWrestler> ();
	}

	void Update()
	{
		if (_bowDelay <= 0f && bowing) 
		{

			bowing = false;

			if (bowDelegate != null) {
				bowDelegate.OnBowFinish ();
			}
		} 
		else if (bowing) 
		{
			DelayHelper.CountDown (ref _bowDelay, Time.deltaTime);
		}
	}

	public void DoMovement()
	{
		// Calling DoMovement mid-bow restarts the full delay.
		_bowDelay = bowDelay;

		bowing = true;

		if (bowDelegate != null) {
			bowDelegate.OnBowStart ();
		}
	}

    public void EnableMovement(bool enable)
    {
		isMovementEnabled = enable;
    }
}
