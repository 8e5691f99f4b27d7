using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays clips from the music list; the static instance is set in Awake so callers can reach it
/// without a reference.
/// </summary>
public class MusicManager : MonoBehaviour
{
    public static MusicManager musicManager;
    public List<AudioClip> music;
    private void Awake()
    {
        musicManager = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void AudioPlay(AudioClip clip,Vector3 position)
    {
        // Creates a temporary source at the position, so overlapping sounds do not cut each other
        // off.
        AudioSource.PlayClipAtPoint(clip, position);
    }
}
