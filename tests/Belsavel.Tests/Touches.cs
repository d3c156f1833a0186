using UnityEngine;

namespace Belsavel.Tests
{
    /// <summary>
    /// The host's touches, given to the engine a frame at a time (EngineInput) as a device gives them; the frames run.
    ///   Touches.Tap(building)                          a touch began and ended at the building's screen point (the
    ///                                                  middle of its collider where it has one: a cell's position is
    ///                                                  its corner)
    ///   Touches.Drag(new Vector2(600, 300), new Vector2(400, 300))
    /// The game refuses a press on the board within DebounceManager's delay (0.3 s) of the last tap: run frames between.
    /// </summary>
    public static class Touches
    {
        const float kFrame = 0.1f;
        const int kDragSteps = 10;

        public static void Tap(GameObject target)
        {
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

        static void Frame(Vector2 at, TouchPhase phase)
        {
            EngineInput.Touch(0, at, phase);
            EngineLoop.RunFrame(kFrame);
        }
    }
}
