/*
 * Draws the twelve edges of a box from eight corners. Points 0 to 3 and 4 to 7 each form a closed
 * face loop, and point i joins point i + 4. Corners must be listed in perimeter order per face;
 * any other count logs an error and draws nothing.
 */
namespace Belsavel.Core
{
    using UnityEngine;

    public static class GizmosExtensions
    {
        public static void DrawWireCube(Vector3[] boundingPoints)
        {
            if (boundingPoints.Length != 8)
            {
                Debug.LogError("GizmosExtensions.DrawWireCube has invalid number of bounding points.");
                return;
            }

            for (int i = 0; i < boundingPoints.Length; i++)
            {
                if (i == 3)
                {
                    Gizmos.DrawLine(boundingPoints[i], boundingPoints[0]);
                }            
                else if (i + 1 < boundingPoints.Length)
                {
                    Gizmos.DrawLine(boundingPoints[i], boundingPoints[i + 1]);
                }
                else
                {
                    Gizmos.DrawLine(boundingPoints[i], boundingPoints[4]);
                }
            }

            for (int i = 0; i < 4; ++i)
            {
                Gizmos.DrawLine(boundingPoints[i], boundingPoints[i + 4]);
            }            
        }            
    }
}
