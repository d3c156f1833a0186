using UnityEngine;

namespace Belsavel.InputHandling
{
    // We are only supporting one touch at the moment

    public enum SwipeDirection
    {
        None  = 0,
        Up    = 0x1,
        Down  = 0x2,
        Left  = 0x4,
        Right = 0x8
    }

    public interface ITouchHandler
    {
        bool IsTouchDown { get; }
        bool IsTouchUp { get; }
        bool IsTouching { get; }
        int TouchCount { get; }
        Vector2 TouchPosition { get; }
    }
}
