/*
 * When enabled, schedules removal of its game object after the longest duration plus start delay
 * plus start lifetime among child particle systems. The object is then returned to the object
 * pool, or destroyed if pooling is off or the pool refuses it.
 */
using UnityEngine;
using Belsavel.CellBoard;

namespace Belsavel.Core {
public class OneShotParticle : MonoBehaviour
{
    public string prefabName;
    public int limit;
    public bool shouldPool;
    
    void OnEnable() 
    {
        ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>();
        
        // With no particle systems the delay stays 0.
        float destroyTime = 0;
        
        for(int i = 0; i < particleSystems.Length; i++){
            destroyTime = Mathf.Max(particleSystems[i].duration + particleSystems[i].startDelay + particleSystems[i].startLifetime, destroyTime);
        }
        
        Invoke("DestroyThisObject", destroyTime);
    }
    
    void DestroyThisObject()
    {
        if (shouldPool) {
            if (ObjectPoolFactory.GetObjectPool().AddObject (gameObject, prefabName, limit)) {
                return;
            }
        }
        Destroy(gameObject);
    }
}
}
