/*
 * Keeps one persistent audio object that creates an AudioSource for each configured Sound and
 * controls it by name. Awake keeps the first instance across scene loads and destroys any later
 * copy before it adds sources. Each name lookup takes the first Sound with that name, and a
 * missing name is only logged. Volumes saved in Awake let VolumeUpAll undo VolumeDownAll.
 * StartDelayCoroutine plays a fixed set of sounds after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;

public class AudioManager : MonoBehaviour
{

    public Sound[] sounds;

    public static AudioManager instance;

    private AudioSource PlayerRunningSound;

    // Use this for initialization
    void Awake ()
    {
        // The first AudioManager becomes the shared instance; a duplicate destroys itself and
        // returns before creating any sources.
        if (instance == null)
            instance = this;
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

		foreach (Sound s in sounds)
        {
            // Each Sound gets its own AudioSource on this object, so sounds can play, stop and
            // mute independently.
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
            // The inspector volume is kept as defaultVolume so that VolumeUpAll can restore it
            // after volumes are zeroed.
            s.defaultVolume = s.volume;
        }
	}

    void Start()
    {
        Play("Theme");
        Play("PlayerStopped");
        
    }
	
    public void Play (string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if(s == null)
        {
            Debug.Log("Sound: " + name + " not found!");
            return;
        }

        s.source.Play();

    }

    public void Stop (string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.Log("Sound: " + name + " not found!");
            return;
        }

        s.source.Stop();
    }

    public void Mute (string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.Log("Sound: " + name + " not found!");
            return;
        }

        s.source.mute = true;
    }

    public void UnMute (string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.Log("Sound: " + name + " not found!");
            return;
        }

        s.source.mute = false;
    }

    public void VolumeUpAll()
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            // Volumes go back to their Awake values, not to any level set later through
            // SetObjectVolume.
            sounds[i].source.volume = sounds[i].defaultVolume;
        }
    }

    public void VolumeDownAll()
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i].source.volume = 0;
        }
    }

    public void StartDelayCoroutine(int action, float waitTime)
    {
        StartCoroutine(SoundsWithDelay(action, waitTime));
    }

    IEnumerator SoundsWithDelay(int action, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Actions 3 and 4 both play "OrbLive". Action 5 also mutes "PlayerRunning", and action 6
        // stops "OrbLive" before playing "OrbPicked". Any other action plays nothing.
        switch (action)
        {
            case 1:
                Play("BlueBlast");
                break;
            case 2:
                Play("RedBlast");
                break;
            case 3:
                Play("OrbLive");
                break;
            case 4:
                Play("OrbLive");
                break;
            case 5:
                Play("SlowDown");
                Mute("PlayerRunning");
                break;
            case 6:
                Stop("OrbLive");
                Play("OrbPicked");
                break;

            default:
                break;
        }
        
    }
    

    public void SetObjectVolume(string name, float volume)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.Log("Sound: " + name + " not found!");
            return;
        }

        // defaultVolume is left unchanged, so VolumeUpAll later overrides this value.
        s.source.volume = volume;
    }
}
