/*
 * Melts an ice platform by narrowing its x scale each frame while two melt effect objects, found
 * by name in Start, slide inward.
 */
using UnityEngine;

public class IceDojo : MonoBehaviour {

    public Vector3 originalWidth;
    private GameObject _meltAnimationLeft;
    private GameObject _meltAnimationRight;

    void Start()
    {
        originalWidth = this.transform.localScale;
        // Both objects must exist in the scene when Start runs, or Update fails on a null
        // reference.
        _meltAnimationLeft = GameObject.Find("Melting Left");
        _meltAnimationRight = GameObject.Find("Melting Right");
    }

    void Update()
    {
        // Steps are per frame, not per second, so a higher frame rate melts faster.
        this.transform.localScale -= new Vector3(0.0001f, 0.0f, 0.0f);
        _meltAnimationLeft.transform.position += new Vector3(0.0006f, 0.0f, 0.0f);
        _meltAnimationRight.transform.position -= new Vector3(0.0006f, 0.0f, 0.0f);
    }
}
