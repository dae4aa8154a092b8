/*
 * Maps each child AudioSource by its GameObject's name so sounds can be played by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class SFXManager : MonoBehaviour {

    private Dictionary<string, AudioSource> _audioSources;

    void Awake()
    {
        _audioSources = new Dictionary<string, AudioSource>();
        AudioSource[] audioSources = gameObject.GetComponentsInChildren<AudioSource>();

        for (int i = 0; i < audioSources.Length; ++i)
        {
            // Duplicate names keep the last source found.
            _audioSources[audioSources[i].gameObject.name] = audioSources[i];
        }
    }

    public void PlaySound(string name)
    {
        // Unknown names are ignored.
        if(_audioSources.ContainsKey(name))
        {
            _audioSources[name].Play();
        }
    }
}
