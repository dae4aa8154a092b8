/*
 * Briefly slows the game as a coroutine: after an optional delay it sets time scale to 0.05 and
 * halves the pitch of every AudioSource under the "SFX" object, then restores both after duration
 * seconds of real time. Callers must run Pause through StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class CameraFreeze : MonoBehaviour {

    public IEnumerator Pause(float duration, float delay = 0f)
    {
        // WaitForSeconds uses scaled time, so the delay is counted before the slowdown begins.
        yield return new WaitForSeconds(delay);
        Time.timeScale = 0.05f;

        var sfxs = GameObject.Find("SFX").GetComponentsInChildren<AudioSource>();

        foreach(AudioSource sfx in sfxs)
        {
            sfx.pitch = 0.5f;
        }

        // Real time is used because scaled time barely advances at 0.05.
        var pauseEndTime = Time.realtimeSinceStartup + duration;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        Time.timeScale = 1;

        foreach (AudioSource sfx in sfxs)
        {
            sfx.pitch = 1;
        }
    }
}
