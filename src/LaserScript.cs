/*
 * On request, plays the attached particle system, and also its children when includeChildren is
 * set.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour
{
    public bool includeChildren = true;

    #pragma warning disable 0649

    private ParticleSystem _CachedSystem;
    private ParticleSystem system
    {
        get
        {
            // The system is fetched on first use, then reused.
            if (_CachedSystem == null)
            {
                _CachedSystem = GetComponent<ParticleSystem>();
            }
            return _CachedSystem;
        }
    }

    #pragma warning restore 0649


    void Update()
    {
        
    }

    public void PlayLaserParticle()
    {
        system.Play(includeChildren);
    }

}
