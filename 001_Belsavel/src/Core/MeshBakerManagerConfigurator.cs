/*
 * Base for extra material setup. LinkAssets waits for Configure, which by default finishes at
 * once.
 */
using System.Collections;
using UnityEngine;

namespace Belsavel.Core
{
    public abstract class MeshBakerManagerConfigurator : MonoBehaviour
    {
        public virtual IEnumerator Configure(MeshBakerManager meshBakerManager)
        {
            yield break;
        }
    }
}
