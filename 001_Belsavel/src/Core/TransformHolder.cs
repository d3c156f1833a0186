using UnityEngine;

namespace Belsavel.Core
{

    //This script is used to set links to parts of the asset bundle prefab loaded.
    //Mono behaviour connected to the attached game objects should request references
    //to the extern objects in Start() rather than Awake(), since the instantiated
    //game object's awake method may be called before it's parted is finished initializing.

    public class TransformHolder : MonoBehaviour
    {
        /// <summary>
        /// Assigned in the prefab; the object a holder is found on exposes this transform through
        /// GetTransformReference.
        /// </summary>
        public Transform transformRef;

        /// <summary>
        /// Gets the transform reference from the first transform holder component found on the game object or its children
        /// </summary>
        public static Transform GetTransformReference(GameObject obj)
        {
            // Searches only active children plus the object itself and returns the first found.
            TransformHolder th = obj.GetComponentInChildren<TransformHolder>();
            if (th != null)
            {
                return th.transformRef;
            }
            return null;
        }
    }
}
