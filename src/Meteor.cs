/*
 * Flies a meteor across the screen from where it spawned. In Start it fixes a random speed on each
 * axis and the screen quarter it began in, then each frame moves toward the opposite quarter and
 * turns to face along its path from the start. It destroys itself on hitting an object tagged
 * "meteorBounds".
 */
using UnityEngine;

public class Meteor : MonoBehaviour 
{
    private ScreenQuadrant _startingQuadrant;
    private Vector2 _cameraSize;
    private float _speedX;
    private float _speedY;
    private Vector3 _startingPos;

    // Use this for initialization
	void Start () 
    {
        // Steps are per frame and not scaled by time, so speed follows the frame rate.
        _speedX = Random.Range(0.25f, 0.75f);
        _speedY = Random.Range(0.25f, 0.75f);
        _cameraSize = CameraSizeHelper.GetCameraSize();
        _startingQuadrant = MeteorPositionHelper.GetMeteorPositionQuadrant(this.transform.position, _cameraSize);
        _startingPos = this.transform.position;
	}

    // Update is called once per frame
    void Update()
    {
        AdjustCourse(_startingQuadrant);

        // The heading is the whole path from the start, not the last step.
        var direction = (this.gameObject.transform.position - _startingPos);
        // Skips the angle when the meteor is still at its start, where Atan2 would give no
        // heading.
        if (direction != Vector3.zero)
        {
            var angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            this.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
       
    }

    private void AdjustCourse(ScreenQuadrant quadrant)
    {
        var pos = this.transform.position;
        switch (quadrant)
        {                
            // UpperRight heads left and down; each quarter moves toward the one diagonally
            // opposite.
            case ScreenQuadrant.UpperRight:
                pos.x -= _speedX;
                pos.y -= _speedY;                
                break;
            case ScreenQuadrant.LowerRight:
                pos.x -= _speedX;
                pos.y += _speedY;                
                break;
            case ScreenQuadrant.UpperLeft:
                pos.x += _speedX;
                pos.y -= _speedY;                
                break;
            case ScreenQuadrant.LowerLeft:
                pos.x += _speedX;
                pos.y += _speedY;                
                break;
        }

        this.transform.position = pos;
    }

    void OnCollisionEnter2D(Collision2D c)
    {
        if(c.gameObject.tag == "meteorBounds")
        {
            Destroy(this.gameObject);
        }
    }
}
