/*
 * Holds one swipe in progress. The first update records the start time and position, and each
 * update moves the end position. Each update recomputes the direction from start to end as bit
 * flags, one for each axis that passes the minimum distance. Reset returns the data to the state
 * in which the next update starts a new swipe.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.InputHandling
{
    public class SwipeData 
    {
        /// <summary>
        /// Flag values are powers of two, so one horizontal and one vertical direction can be
        /// combined in a single int.
        /// </summary>
        private const int Neither = 0;
        private const int Up = 1;
        private const int Down = 2;
        private const int Left = 4;
        private const int Right = 8;

        private int _swipeDirection;

        public Vector2 StartPosition { get; private set; }
        public Vector2 EndPosition { get; private set; }
        public Vector2 PrevEndPosition { get; private set; }
        public long StartTime { get; private set; }

        public Vector2 SwipeVector
        {
            get
            {
                return EndPosition - StartPosition;
            }
        }

        public Vector3 SwipeVectorViewportSpace
        {
            get
            {
                return Camera.main.ScreenToViewportPoint(SwipeVector);
            }
        }

        public bool IsValid
        {
            get
            {
                return _swipeDirection != Neither;
            }
        }

        public bool IsHorizontal
        {
            get
            {
                return IsLeft || IsRight;
            }
        }

        public bool IsVertical
        {
            get
            {
                return IsUp || IsDown;
            }
        }

        public bool IsLeft
        {
            get
            {
                return (_swipeDirection & Left) > 0;
            }
        }

        public bool IsRight
        {
            get
            {
                return (_swipeDirection & Right) > 0;
            }
        }

        public bool IsUp
        {
            get
            {
                return (_swipeDirection & Up) > 0;
            }
        }

        public bool IsDown
        {
            get
            {
                return (_swipeDirection & Down) > 0;
            }
        }

        public void Reset()
        {
            StartPosition = Vector2.zero;
            EndPosition = Vector2.zero;

            StartTime = 0;

            _swipeDirection = Neither;
        }

        public bool HandleSwipeUpdated(TouchInput.TouchEventData eventData, float minSwipeDistance)
        {
            // A StartTime of zero marks a swipe that has not started, which is why Reset clears
            // it.
            if (StartTime == 0) 
            {
                StartTime = TimeUtils.Now;
                StartPosition = eventData.TouchPosition;
            }

            // After a Reset, EndPosition is zero, so the first update of a new swipe sets
            // PrevEndPosition to zero.
            PrevEndPosition = EndPosition;
            EndPosition = eventData.TouchPosition;

            var vec = SwipeVector;
            long dir;
            long horizontal = Neither;
            long vertical = Neither;

            // Each axis must exceed minSwipeDistance on its own. With 100, a move from (0,0) to
            // (150,-40) gives Right only (8), while (150,-120) gives Right|Down (10), which counts
            // as both horizontal and vertical.
            if (Mathf.Abs(vec.x) > minSwipeDistance)
            {
                horizontal = vec.x > 0 ? Right : Left;
            }

            if (Mathf.Abs(vec.y) > minSwipeDistance)
            {
                vertical = vec.y > 0 ? Up : Down;
            }

            dir = vertical | horizontal;
            _swipeDirection = (int)dir;


            return IsValid;
        }
    }
}
