using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Plays a cell's turn while the player edits it: the pivot swings to the new rotation, then
    /// the cell takes it. A turn asked for while one plays is dropped.
    /// </summary>
    [RequireComponent(typeof(Cell))]
    public class RotatableCell : MonoBehaviour
    {
        public float rotateSpeed = 7f;
        public AnimationCurve rotateCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

        private Cell _cell;
        private bool _rotating;
        private Quaternion _startRotation;
        private Quaternion _targetRotation;
        private float _lerp;

        void Awake()
        {
            _cell = GetComponent<Cell>();
        }

        public void Rotate(Quaternion targetRotation)
        {
            if (_rotating)
            {
                return;
            }

            _rotating = true;
            _lerp = 0f;
            _startRotation = _cell.Rotation;
            _targetRotation = targetRotation;
        }

        void Update()
        {
            if (!_rotating)
            {
                return;
            }

            // rotateSpeed 7 finishes the turn in about 1/7 s, whatever the frame rate.
            _lerp = Mathf.Clamp(_lerp + Time.deltaTime * rotateSpeed, 0f, 1f);
            if (_cell.pivot != null)
            {
                _cell.pivot.localRotation = Quaternion.Slerp(_startRotation, _targetRotation, rotateCurve.Evaluate(_lerp));
            }

            if (_lerp >= 1f)
            {
                _rotating = false;
                _cell.FinishRotation(_targetRotation);
            }
        }

        /// <summary>
        /// A turn cut short by leaving edit mode is dropped: the pivot goes back to the cell's
        /// rotation.
        /// </summary>
        void OnDestroy()
        {
            if (_rotating)
            {
                _rotating = false;
                _cell.SetRotation(_cell.Rotation);
            }
        }
    }
}
