/*
 * Answers touch queries for device builds from Unity's Input class. Press, release and hold are
 * read from mouse button 0, while TouchCount reports real touches.
 */
namespace Belsavel.InputHandling
{
    using UnityEngine;

    public class DeviceTouchHandler : ITouchHandler
    {
        public bool IsTouchDown
        {
            get
            {
                return Input.GetMouseButtonDown(0);
            }
        }

        public bool IsTouchUp
        {
            get
            {
                return Input.GetMouseButtonUp(0);
            }
        }

        public bool IsTouching
        {
            get
            {
                return Input.GetMouseButton(0);
            }
        }

        public int TouchCount
        {
            get
            {
                return Input.touchCount;
            }
        }

        public Vector2 TouchPosition
        {
            get 
            {
                // The first touch's position is used only when two or more touches are down; a
                // single touch falls back to the mouse position.
                if(Input.touchCount > 1)
                    return Input.GetTouch(0).position;
                else
                    return Input.mousePosition;
            }
        }
    }
}
