/*
 * Moves the local position from Source to Target along TranslationCurve, where either end can be
 * randomized per axis in Awake. With _randomTargetRelative the target is an offset from the
 * source, and later changes to Source carry the target along. Every Target assignment raises
 * OnTargetChanged with the new value.
 */
using UnityEngine;
using Belsavel.Core;
using System;
using UnityEngine.Events;

namespace Belsavel.UI
{
    public class TweenTranslationRandomPoints : TweenBase, ITargetable<Vector3>
    {
        [Serializable]
        public class OnTargetChangedEvent : UnityEvent<Vector3> { }

        [SerializeField]
        private Vector3 _sourceLocalPosition; // Starting local position

        [SerializeField]
        private Vector3 _targetLocalPosition; // End local position

        [SerializeField]
        private Vector3 _sourceLocalPositionMin;

        [SerializeField]
        private Vector3 _sourceLocalPositionMax;

        [SerializeField]
        private Vector3 _targetLocalPositionMin;

        [SerializeField]
        private Vector3 _targetLocalPositionMax;

        [SerializeField]
        private bool _randomSource;

        [SerializeField]
        private bool _randomTarget;

        /// <summary>
        /// When set, the random target is an offset added to the source, and the Source setter
        /// keeps that offset when the source moves.
        /// </summary>
        [SerializeField]
        private bool _randomTargetRelative;
        public OnTargetChangedEvent OnTargetChanged;

        public AnimationCurve TranslationCurve = AnimationCurve.Linear(0.1f, 0.1f, 1.0f, 1.0f);

        public Vector3 Source
        {
            get { return _sourceLocalPosition; }
            set
            {
                Vector3 old = _sourceLocalPosition;
                _sourceLocalPosition = value;
                if(old != _sourceLocalPosition && _randomTargetRelative)
                {
                    // Shifts the target by the same delta: moving the source from (0,0,0) to
                    // (1,0,0) moves target (5,0,0) to (6,0,0), and this also raises
                    // OnTargetChanged.
                    Target = Target - old + value;
                }
            }
        }

        public Vector3 Target
        {
            get { return _targetLocalPosition; }
            set
            {
                _targetLocalPosition = value;
                // Fires on every assignment, even when the value is unchanged.
                OnTargetChanged.Invoke(value);
            }
        }

        protected override void Awake()
        {
            base.Awake();

            // The source is randomized first and written straight to the field, so no target shift
            // or event occurs, and a relative target below is based on the randomized source.
            if(_randomSource)
            {
                float x = UnityEngine.Random.Range(_sourceLocalPositionMin.x, _sourceLocalPositionMax.x);
                float y = UnityEngine.Random.Range(_sourceLocalPositionMin.y, _sourceLocalPositionMax.y);
                float z = UnityEngine.Random.Range(_sourceLocalPositionMin.z, _sourceLocalPositionMax.z);
                _sourceLocalPosition = new Vector3(x, y, z);
            }

            if (_randomTarget)
            {
                float x = UnityEngine.Random.Range(_targetLocalPositionMin.x, _targetLocalPositionMax.x);
                float y = UnityEngine.Random.Range(_targetLocalPositionMin.y, _targetLocalPositionMax.y);
                float z = UnityEngine.Random.Range(_targetLocalPositionMin.z, _targetLocalPositionMax.z);
                Vector3 result = new Vector3(x, y, z);

                if(_randomTargetRelative)
                {
                    // A random offset (2,0,0) with source (1,1,0) gives target (3,1,0).
                    Target = result + _sourceLocalPosition;
                }
                else
                {
                    Target = result;
                }
            }
        }
        public override void UpdateTween(float clipTime)
        {
            float t = this.TranslationCurve.Evaluate(clipTime);
            // Source and Target are read on every call, so changes made between frames apply on
            // the next update.
            this.transform.localPosition = LerpUnclamped(this.Source, this.Target, t);
        }
    }
}
