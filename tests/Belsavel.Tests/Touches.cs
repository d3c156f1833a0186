using System.Collections.Generic;
using System.Linq;
using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Tests
{
    /// <summary>
    /// The host's touches, given to the engine a frame at a time (EngineInput) as a device gives them; the frames run.
    ///   Touches.Tap(building)                          a touch began and ended at the building's screen point (the
    ///                                                  middle of its collider where it has one: a cell's position is
    ///                                                  its corner)
    ///   Touches.Drag(new Vector2(600, 300), new Vector2(400, 300))
    ///   Touches.Drag(taken, new Vector3(7f, 0f, 13f))  an item (taken from the shop, lifted) dragged from where it
    ///                                                  shows to the ground point its corner goes to
    /// The game refuses a press on the board within DebounceManager's delay (0.3 s) of the last tap: run frames between.
    /// Where the game slides the camera onto a place (a new shop item, a selected building), the touch on a board object
    /// waits until the camera stops, as a user's finger does.
    /// </summary>
    public static class Touches
    {
        const float kFrame = 0.1f;
        const int kDragSteps = 10;

        public static void Tap(GameObject target)
        {
            Settle();
            Collider collider = target.GetComponent<Collider>();
            Vector2 at = Camera.main.WorldToScreenPoint(collider != null ? collider.bounds.center : target.transform.position);
            Frame(at, TouchPhase.Began);
            Frame(at, TouchPhase.Ended);
        }

        public static void Drag(Vector2 from, Vector2 to)
        {
            Frame(from, TouchPhase.Began);
            for (int step = 1; step <= kDragSteps; step++)
            {
                Frame(Vector2.Lerp(from, to, (float)step / kDragSteps), TouchPhase.Moved);
            }
            Frame(to, TouchPhase.Ended);
        }

        public static void Drag(Component item, Vector3 to)
        {
            Settle();
            Drag(Shown(item.GetComponent<Collider>()), Camera.main.WorldToScreenPoint(to));
        }

        /// <summary>
        /// Where a user puts a finger on the item: its middle, else the top of the first of its tiles that nothing stands
        /// before (a building or bubble it is taken under).
        /// </summary>
        static Vector2 Shown(Collider item)
        {
            Bounds bounds = item.bounds;
            var points = new List<Vector3> { bounds.center };
            for (float x = bounds.min.x + 0.5f; x < bounds.max.x; x++)
            {
                for (float z = bounds.min.z + 0.5f; z < bounds.max.z; z++)
                {
                    points.Add(new Vector3(x, bounds.max.y, z));
                }
            }
            RaycastHit hit;
            return Camera.main.WorldToScreenPoint(points.First(point =>
                Physics.Raycast(Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(point)), out hit) && hit.collider == item));
        }

        /// <summary>
        /// Frames run while the camera is being centred (CameraStateCenter gives the camera back its state as it stops).
        /// </summary>
        static void Settle()
        {
            CameraController camera = Camera.main.GetComponent<CameraController>();
            for (int i = 0; i < 50 && camera.GetCurrentState() is CameraStateCenter; i++)
            {
                EngineLoop.RunFrame(kFrame);
            }
        }

        static void Frame(Vector2 at, TouchPhase phase)
        {
            EngineInput.Touch(0, at, phase);
            EngineLoop.RunFrame(kFrame);
        }
    }
}
