/*
 * Gives each concrete system manager a static Instance taken from Singleton for its type.
 */
using UnityEngine;

namespace Belsavel.OrderEntityComponentSystem
{
    public abstract class S8SystemManager<TSingleton> : S8SystemManager where TSingleton : MonoBehaviour
    {
        public static TSingleton Instance
        {
            get { return Singleton<TSingleton>.Instance; }
        }
    }
}
