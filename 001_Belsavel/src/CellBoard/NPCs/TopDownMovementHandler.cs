/*
 * Moves a GameObject along waypoints on the ground plane, spending LerpTime seconds on each
 * segment and facing the direction of travel. MoveAlongPath resets state and stores the path and
 * its completion callback. Update then works through the path one segment at a time, advancing the
 * index when a segment's timer fills. At the last node it resets before invoking the callback. A
 * will-arrive event fires when one segment remains, and pausing freezes progress without losing
 * the path.
 */
using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
    public class TopDownMovementHandler : MonoBehaviour, INPCMovementHandler
    {
        [SerializeField]
        private float _lerpTime = 1.0f;

        public bool isPaused;
        protected Vector3[] _path;

        private Action _callback;

        protected int _currentIndex;
        private float _currentLerpTime;
        private bool _started;

        public float LerpTime
        {
            get { return _lerpTime; }
            set
            {
                // Zero is replaced by 1 so the percentage division in MoveToNextNode never divides
                // by zero; negative values are kept as given.
                if (value.Equals(0f))
                {
                    value = 1f;
                }
                _lerpTime = value;
            }
        }

        private Vector3 FirstNode
        {
            get
            {
                if (_path == null || _path.Length == 0)
                {
                    return transform.position;
                }
                return _path.GetFirst();
            }
        }

        private Vector3 LastNode
        {
            get
            {
                if (_path == null || _path.Length == 0)
                {
                    return transform.position;
                }
                return _path.GetLast();
            }
        }

        private Vector3 NextNode
        {
            get
            {
                // Falls back to the current position when there is no next node, so moving toward
                // it changes nothing.
                if (_path == null || _currentIndex >= _path.Length - 1 || _currentIndex < 0)
                {
                    return transform.position;
                }
                return _path[_currentIndex + 1];
            }
        }

        private Vector3 CurrentNode
        {
            get
            {
                if (_path == null || _currentIndex >= _path.Length || _currentIndex < 0)
                {
                    return transform.position;
                }
                return _path[_currentIndex];
            }
        }

        /// <summary>
        /// Starts as an empty delegate so it can be invoked without a null check; the event
        /// accessors add handlers to it and remove them.
        /// </summary>
        private Action WillArriveToDestinationCallback = () => { };
        public event Action WillArriveToDestination
        {
            add { WillArriveToDestinationCallback += value; }
            remove { WillArriveToDestinationCallback -= value; }
        }

        void Start()
        {
            _started = true;
            CheckWillArriveToDestination();
        }

        void Update()
        {
            // Y is pinned to 0 every frame, even when the object is idle.
            transform.position = new Vector3(transform.position.x, 0, transform.position.z);

            if (!IsMoving()) return;
            
            // An empty path also lands here, because Length - 1 is -1, and so does a one-node path
            // on its first moving frame.
            if (HasReachedDestination())
            {
                OnDestinationReached();
                return;
            }

            // Each frame does only one thing: arrive, advance the index, or move. Advancing to a
            // node therefore costs a frame with no motion.
            if (HasReachedNextNode())
            {
                UpdateCurrentNode();
                return;
            }

            if (!isPaused)
            {
                MoveToNextNode();
            }
        }

        private void UpdateCurrentNode()
        {
            _currentLerpTime = 0;
            _currentIndex++;
            CheckWillArriveToDestination();
        }

        private bool HasReachedNextNode()
        {
            return _currentLerpTime >= LerpTime;
        }

        private void MoveToNextNode()
        {            
            // Example: with LerpTime 1 and deltaTime 0.25, the percentages are 0.25, 0.5, 0.75 and
            // 1, and the next frame advances the index. Clamping stops overshoot past the next
            // node.
            _currentLerpTime += Time.deltaTime;
            _currentLerpTime = Mathf.Min(_currentLerpTime, LerpTime);
            float percentage = _currentLerpTime / LerpTime;
            transform.position = Vector3.Lerp(CurrentNode, NextNode, percentage);

            Vector3 direction = NextNode - CurrentNode;
            // The current facing is kept when two consecutive nodes coincide.
            if (!direction.Equals(Vector3.zero))
            {
                transform.rotation = Quaternion.LookRotation(direction);    
            }
            
            transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        }

        /// <summary>
        /// The callback runs after Reset, so a callback that starts a new path keeps that path.
        /// </summary>
        private void OnDestinationReached()
        {
            Action callback = _callback;
            Reset();
            if (callback != null)
            {
                callback();
            }
        }

        public void Reset()
        {
            _path = null;
            _callback = null;
            _currentIndex = 0;
            _currentLerpTime = 0;
        }

        public void MoveAlongPath(Vector3[] path, Action onNavigationCompleteCallback = null)
        {
            // Any previous path is discarded without invoking its callback.
            Reset();
            _path = path;
            _callback = onNavigationCompleteCallback;
            if (_started)
            {
                CheckWillArriveToDestination();
            }
        }

        public bool IsMoving()
        {
            return _path != null && !isPaused;
        }

        public virtual bool HasReachedDestination()
        {
            return !IsMoving() || _currentIndex >= _path.Length - 1;
        }
        
        public void StopMovement()
        {
            Reset();
        }

        public void PauseMovement()
        {
            isPaused = true;
        }

        public void ResumeMovement()
        {
            isPaused = false;
        }

        /// <summary>
        /// This fires on arriving at the second-to-last node, meaning one segment is left. For a
        /// two-node path it fires when the path is set, or at Start if the path was set earlier.
        /// </summary>
        private void CheckWillArriveToDestination()
        {
            if (_path == null) return;
            if (_currentIndex == _path.Length - 2)
            {
                WillArriveToDestinationCallback();
            }
        }
    }
}
