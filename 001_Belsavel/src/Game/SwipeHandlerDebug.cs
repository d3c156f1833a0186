/*
 * Draws the current swipe as a line in debug builds. It listens to a SwipeHandler's events and
 * appends one LineRenderer vertex per swipe update. It colours the line by whether the swipe has a
 * direction yet, and clears it when the swipe ends or is cancelled. Listeners are added in Awake
 * and removed in OnDestroy, and only when swipeHandler is assigned.
 */
using UnityEngine;
using Belsavel.InputHandling;
using Belsavel.Core;

namespace Belsavel.Game
{
    [RequireComponent(typeof(LineRenderer))]
    public class SwipeHandlerDebug : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned before Awake; when left empty, no listeners are added and LineRenderer
        /// stays unset.
        /// </summary>
        public SwipeHandler swipeHandler;
        
        public LineRenderer LineRenderer { get; private set; }

        private int _pointCount;

        public float trailZPosition = 5.0f;

        void Awake()
        {
            // Release builds remove the whole GameObject, so no later setup or handler runs.
            if (!Debug.isDebugBuild)
            {
                Destroy(gameObject);
                return;
            }

            if (swipeHandler == null)
                return;

            LineRenderer = this.GetRequiredComponent<LineRenderer>();
            swipeHandler.SwipeUpdated.AddListener(HandleSwipeUpdated);
            swipeHandler.SwipeEnded.AddListener(HandleSwipeEnded);
            swipeHandler.SwipeCancelled.AddListener(HandleSwipeCancelled);

            LineRenderer.useWorldSpace = false;
        }

        void OnDestroy()
        {
            if (swipeHandler == null)
                return;

            swipeHandler.SwipeUpdated.RemoveListener(HandleSwipeUpdated);
            swipeHandler.SwipeEnded.RemoveListener(HandleSwipeEnded);
            swipeHandler.SwipeCancelled.RemoveListener(HandleSwipeCancelled);
        }

        void HandleSwipeUpdated(SwipeData swipeData)
        {
            // Grows the line by one vertex and writes the newest touch point into the last slot;
            // on the third update the count becomes 3 and index 2 is set.
            ++_pointCount;
            LineRenderer.SetVertexCount(_pointCount);

            // The z value is the distance from the main camera at which ScreenToWorldPoint places
            // the point.
            var camSpace = new Vector3(swipeData.EndPosition.x, swipeData.EndPosition.y, trailZPosition);
            Vector3 worldPosition = Camera.main.ScreenToWorldPoint(camSpace);

            LineRenderer.SetPosition(_pointCount - 1, worldPosition);

            if (swipeData.IsValid)
            {
                LineRenderer.SetColors(Color.white, Color.green);
            }
            else
            {
                LineRenderer.SetColors(Color.white, Color.red);
            }

        }

        void HandleSwipeEnded(SwipeData swipeData)
        {
            ClearPoints();
        }

        void HandleSwipeCancelled(SwipeData swipeData)
        {
            ClearPoints();
        }

        void ClearPoints()
        {
            // Zeroing the counter makes the next swipe start at vertex 0 instead of extending the
            // old trail.
            _pointCount = 0;
            LineRenderer.SetPositions(new Vector3[0]);
            LineRenderer.SetVertexCount(0);
        }
    }
}
