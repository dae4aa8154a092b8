/*
 * Bobs the object up and down around its starting height with a sine of scaled game time.
 */
using UnityEngine;
using System;

public class Floating : MonoBehaviour {

    private float originalY;
    public float floatStrength = 0.1f;

    void Start()
    {
       originalY = this.transform.position.y; 
    }

    void Update()
    {
        // x and z are kept each frame; y swings by floatStrength above and below the start, with
        // one full cycle about every 6.28 seconds.
        transform.position = new Vector3(transform.position.x, originalY + (float)(Math.Sin(Time.time) * floatStrength), transform.position.z);
    }
}
