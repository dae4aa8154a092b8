/*
 * Spawns one meteor at a time at a random point above or below the camera area, checking every 2
 * to 4 seconds. MeteorFactory and Meteor both measure positions against the same camera size.
 */
using UnityEngine;

public class MeteorFactory : MonoBehaviour 
{
    public GameObject meteor;
    private Vector2 _cameraSize;
    /// <summary>
    /// Starts at 0 and grows only by the random step, so after a long scene start it may pass
    /// several checks on consecutive frames until it catches up with Time.time.
    /// </summary>
    private float nextSpawnTime = 0;

	// Use this for initialization
	void Start () 
    {
        // Get screen height & width
        _cameraSize = CameraSizeHelper.GetCameraSize();
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Determine if creation of meteor is possible
        if (Time.time > nextSpawnTime)
        {
            // Unity names instances of the prefab with a "(Clone)" suffix, so this finds any
            // meteor still flying.
            if (GameObject.Find("Meteor(Clone)") == null)
            {
                // Create meteor
                CreateMeteor();
            }

            // Determine next spawn time
            nextSpawnTime += Random.Range(2, 5);
        }
	}

    private void CreateMeteor()
    {
        var position = RandomPosition();
        Instantiate(meteor, position, Quaternion.Euler(Vector3.zero));
    }

    private Vector3 RandomPosition()
    {
        float x = Random.Range(0f, _cameraSize.x);
        float y;
        if (x < 0 || x > _cameraSize.x)
        {
            y = Random.Range(0f, _cameraSize.y);
        }
        else
        {
            y = 0;
            // Redraws until y lies outside the camera height: y ends in -10..0 or just above the
            // height up to 10 more.
            while (y >= 0 && y <= _cameraSize.y)
            {
                y = Random.Range(-10, _cameraSize.y + 10);
            }
        }
        return new Vector3(x, y);
    }

    private Vector3 RandomRotation(Vector3 position)
    {
        float z = 0f;
        // Uses the same quarter split that Meteor uses for its course.
        var quadrant = MeteorPositionHelper.GetMeteorPositionQuadrant(position, _cameraSize);
        switch (quadrant)
        {
            case ScreenQuadrant.UpperRight:
                z = Random.Range(10, -15);
                break;
            case ScreenQuadrant.LowerRight:
                z = Random.Range(30, 55);
                break;
            case ScreenQuadrant.UpperLeft:
                z = Random.Range(225, 255);
                break;
            case ScreenQuadrant.LowerLeft:
                z = Random.Range(160, 185);
                break;
        }

        return new Vector3(0f, 0f, z);
    }
}
