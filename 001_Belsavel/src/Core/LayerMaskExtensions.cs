using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Builds layer masks from layer names. A name the layer table does not hold adds no bit.
    /// </summary>
    public static class LayerMaskExtensions
    {
        public static LayerMask NameToMask(string layerName)
        {
            return NamesToMask(layerName);
        }

        public static LayerMask NamesToMask(params string[] layerNames)
        {
            return LayerMask.GetMask(layerNames);
        }
    }
}
