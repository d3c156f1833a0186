/*
 * Bundles a target RectTransform with a pulsing flag for a pointing arrow.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public struct PointingArrowConfig
    {
       public RectTransform target;
       public bool pulsing;
    }
}
