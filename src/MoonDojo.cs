/*
 * Spins a platform slowly and pushes every wrestler in contact with it sideways, speeding up both
 * while anything touches it. Contacts are tracked from the 2D collision enter and exit events, and
 * Reset brings the speed back to its start.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MoonDojo : MonoBehaviour {
    private float _rotateDirection;
    public float RotationSpeed = 0.00125f;
    private float _rotationSpeed;
    List<GameObject> gameObjects = new List<GameObject>();

    void Start()
    {
        _rotateDirection = -1f;
        _rotationSpeed = RotationSpeed;
    }

    void Update()
    {
        // At the default speed this turns 0.625 degrees per second clockwise.
        this.transform.Rotate(0f, 0f, (_rotationSpeed * _rotateDirection * (500 * Time.deltaTime)));

        if (gameObjects.Count > 0)
        {
            foreach (GameObject item in gameObjects)
            {
                SumoWrestler wrestler = null;
                // Unity objects convert to bool, so this is true only when the item has a
                // SumoWrestler.
                if (wrestler = item.GetComponent<SumoWrestler>())
                {
                    var position = wrestler.getPosition();

                    // _rotateDirection is -1 from Start, so the second branch runs: x - (speed *
                    // -1 * timeScale), which adds speed * timeScale to x.
                    var positionX = this._rotateDirection > -1 ?
                        position.x + (this._rotationSpeed * this._rotateDirection * Time.timeScale) :
                        position.x - (this._rotationSpeed * this._rotateDirection * Time.timeScale);

                    wrestler.setPosition(new Vector2(positionX, position.y));
                }
            }

            // Grows every frame with any contact, so the spin keeps speeding up until Reset.
            this._rotationSpeed += 0.00005f;
        }
    }

    void OnCollisionEnter2D(Collision2D c)
    {
        if (!gameObjects.Contains(c.gameObject))
        {
            gameObjects.Add(c.gameObject);
        }
    }

    void OnCollisionExit2D(Collision2D c)
    {
        if (gameObjects.Contains(c.gameObject))
        {
            gameObjects.Remove(c.gameObject);
        }
    }

    public void Reset()
    {
        this._rotationSpeed = RotationSpeed;
        // A zero rotation keeps the current angle; only the speed goes back.
        this.transform.Rotate(0f, 0f, 0f);
    }
}
