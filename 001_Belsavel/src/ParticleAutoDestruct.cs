/*
 * Destroys its game object once the attached particle system is no longer alive, checking every
 * frame, and logs a warning at start.
 */
using UnityEngine;

public class ParticleAutoDestruct : MonoBehaviour 
{
    ParticleSystem _particleSystemComponent;
    void Start()
    {
        _particleSystemComponent = GetComponent<ParticleSystem>();
        Debug.LogWarning("Please use OneShotParticle.cs script intead of ParticleAutoDestruct on: " + gameObject.name);
    }

    void Update()
    {
        if (!_particleSystemComponent.IsAlive())
        {
            Destroy(gameObject);
        }
    }
}
