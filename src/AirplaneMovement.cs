/*
 * Wanders the object near its start point: every 0.1 to 0.25 seconds it picks a random target
 * inside a square of half-side Max_Distance, and each frame it eases toward the current target.
 */
using UnityEngine;

public class AirplaneMovement : MonoBehaviour {

    private float originalY;
    private float originalX;
    private float maxY;
    private float minY;
    private float maxX;
    private float minX;

    /// <summary>
    /// Read only in Start, so later changes leave the bounds as they are. With a start of (2, 1)
    /// and 1.5, targets fall in x 0.5..3.5 and y -0.5..2.5.
    /// </summary>
    public float Max_Distance = 1.5f;

    private float _shakeDelay = 0.0f;
    private float shakeDelay = 0.25f;
    private Vector3 newPosition;

	// Use this for initialization
	void Start () 
    {
        originalY = this.transform.position.y;
        originalX = this.transform.position.x;
        maxY = originalY + Max_Distance;
        maxX = originalX + Max_Distance;
        minY = originalY - Max_Distance;
        minX = originalX - Max_Distance;
        // The two-argument Vector3 sets z to 0.
        this.newPosition = new Vector3(Random.Range(this.minX, this.maxX), Random.Range(this.minY, this.maxY));
	}
	
	// Update is called once per frame
	void Update () 
    {
        // _shakeDelay starts at 0, so the first frame replaces the target picked in Start.
        if (this._shakeDelay > 0f)
        {
            DelayHelper.CountDown(ref this._shakeDelay, Time.deltaTime);
        }
        else
        {
            MoveToRandomPoint();
            _shakeDelay = Random.Range(0.1f, shakeDelay);
        }
        // Each frame covers 1.5*dt of the remaining gap, so the motion slows near the target.
        this.transform.position = Vector3.Lerp(this.transform.position, this.newPosition, 1.5f * Time.deltaTime);
	}

    private void MoveToRandomPoint()
    {
        this.newPosition = new Vector3(Random.Range(this.minX, this.maxX), Random.Range(this.minY, this.maxY));
    }
}
