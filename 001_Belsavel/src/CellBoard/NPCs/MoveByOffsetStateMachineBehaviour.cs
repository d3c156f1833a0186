/*
 * Slides the animated object in a straight line from where it stands when an animator state is
 * entered to that point plus a fixed offset, over a set time. OnStateEnter records the start
 * point, end point and rotation and resets the timer. Each OnStateUpdate advances the timer,
 * places the object by LerpPercent and can turn it to face the direction of travel. When the full
 * time is reached, HandleLerpComplete may fire a trigger and restore the start rotation. After
 * that the update does nothing until the state is entered again.
 */
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
    /* moves npc to offset from its start position in Lerp time */
    public class MoveByOffsetStateMachineBehaviour : StateMachineBehaviour 
    {
        public Vector3 offset;
        public float distanceError = 0.01f;
        public bool lookAtDestination = true;
        public bool rotateToFaceOriginalRotationOnFinish;
        public string triggerName;
        /// <summary>
        /// Can hold 0 from the inspector, because the setter's check applies only to code that
        /// assigns LerpTime. LerpPercent covers that case by returning 1, so the move finishes on
        /// the first update.
        /// </summary>
        [SerializeField] private float _lerpTime = 1;
        private Vector3 _startPosition;
        private Vector3 _endPosition;
        private float _currentLerpTime;
        private Quaternion _startRotation;
        private bool _reachedDestination;

        public float LerpTime{
            get {
                return _lerpTime;
            }
            set {
                // A zero duration is replaced by 1 second so that LerpPercent does not divide by
                // zero.
                if (value.Equals(0))
                {
                    value = 1;
                }
                _lerpTime = value;
            }
        }

        public float LerpPercent 
        {
            get
            {
                if (LerpTime == 0)
                {
                    return 1;
                }
                // Example: LerpTime 2 with 0.5 s elapsed gives 0.25, a quarter of the way along
                // the offset.
                return _currentLerpTime / LerpTime;
            }
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            _startPosition = animator.transform.position;
            _endPosition = _startPosition + offset;
            _startRotation = animator.transform.rotation;
            _currentLerpTime = 0;
            _reachedDestination = false;
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (_reachedDestination)
            {
                return;
            }
            _currentLerpTime += Time.deltaTime;
            // Clamping keeps LerpPercent at most 1 and makes the equality check below fire on the
            // frame the time runs out.
            _currentLerpTime = Mathf.Min(_currentLerpTime, LerpTime);
            UpdatePosition(animator);
            UpdateRotation(animator);
            if (_currentLerpTime >= LerpTime)
            {
                HandleLerpComplete(animator);
            }
        }

        private void UpdatePosition(Animator animator)
        {
            animator.transform.position = Vector3.Lerp(_startPosition, _endPosition, LerpPercent);
        }

        private void UpdateRotation(Animator animator)
        {
            if (lookAtDestination)
            {
                var deltaPosition = _endPosition - _startPosition;
                // A zero offset has no direction to face, so the rotation is left as it was rather
                // than passing a zero vector to LookRotation.
                if (!deltaPosition.Equals(Vector3.zero))
                {
                    animator.transform.rotation = Quaternion.LookRotation(deltaPosition);
                }
            }
        }

        public void HandleLerpComplete(Animator animator)
        {
            if (!string.IsNullOrEmpty(triggerName))
            {
                animator.SetTrigger(triggerName);
            }
            if (rotateToFaceOriginalRotationOnFinish)
            {
                animator.transform.rotation = _startRotation;
            }
            // Stops further updates, so the trigger fires at most once per state entry.
            _reachedDestination = true;
        }
    }
}
