/*
 * Serializable settings for one named sound, with slots for its AudioSource and default volume.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    public float volume;
    public float pitch;
    public bool loop;
    public AudioSource source;
    public float defaultVolume;
}
