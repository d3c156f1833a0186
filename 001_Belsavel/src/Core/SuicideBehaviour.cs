/*
 * Destroys its own GameObject at Start, the first frame the component is enabled.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class SuicideBehaviour : MonoBehaviour
    {
        private void Start()
        {
            Destroy(gameObject);
        }
    }
}
