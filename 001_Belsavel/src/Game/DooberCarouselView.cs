/*
 * Places doober containers along a curve and rotates them with a tween. Setup runs on Awake and on
 * reuse from a pool, and Cleanup runs on destroy and when the object is stored, so the plotter is
 * rebuilt for each use. Advancing moves a target offset back by one slot and tweens from the
 * current offset toward it. Setting Offset pushes the new value into the plotter.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using EventManager = Belsavel.Events.EventManager;

namespace Belsavel.Game
{
    public class DooberCarouselView : MonoBehaviour, IRecyclable
    {
        [SerializeField]
        private BaseCurve _curve;

        [SerializeField]
        private TweenController _tweenController;

        [SerializeField]
        private TweenNumericProperty _propertyTweener;

        [Range(1, 6)]
        [SerializeField]
        private int _maxVisible = 3;

        [SerializeField]
        private float _defaultOffset = 0.125f;

        [ReadOnly]
        [SerializeField]
        private float _offset;

        [ReadOnly]
        [SerializeField]
        float _targetOffset;

        private CurveContainerPlotter _segmenter;

        [SerializeField]
        private float _startScale = 1f;

        [SerializeField]
        private float _endScale = 1f;

        void Awake()
        {
            Setup();
        }

        void OnDestroy()
        {
            Cleanup();
        }

        public void OnReuse()
        {
            Setup();
        }

        public void OnStore()
        {
            Cleanup();
        }

        private void Setup()
        {
            _offset = _defaultOffset;
            _targetOffset = _offset;

            if (_curve is Core.CircleCurve)
            {
                Core.CircleCurve circle = _curve as Core.CircleCurve;
                // Shifts a circle's centre by the default offset's phase. With offset 0.125 and
                // radius 1, cos(pi/4) gives about 0.707, so the centre is (-0.707, 0, -0.707).
                float offset = -circle.Radius * Mathf.Cos(2 * Mathf.PI * _defaultOffset);
                circle.Center = new Vector3(offset, 0, offset);
            }

            // The plotter is built only when absent, so a repeated Setup keeps the existing one.
            if (null == _segmenter)
                _segmenter = new CurveContainerPlotter(_curve, _maxVisible, _defaultOffset, _startScale, _endScale);
        }

        private void Cleanup()
        {
            if (null != _segmenter)
            {
                _segmenter.Cleanup();
                _segmenter = null;
            }
        }

        public int MaxVisible
        {
            get { return _maxVisible; }
        }

        public float Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;

                if (null != _segmenter)
                {
                    _segmenter.CurveOffset = value;
                }
            }
        }

        public Transform GetContainer(int index)
        {
            // Returns null once cleaned up, for example while the view sits in the pool.
            if (null != _segmenter)
                return _segmenter[index];
            else
                return null;
        }

        public void AdvanceCarousel()
        {
            if (_propertyTweener != null && _tweenController != null)
            {
                // Each call moves one slot. With 3 visible, the target goes 0.125, then -0.208,
                // then -0.542, and keeps accumulating.
                _targetOffset -= (1f / _maxVisible);

                _propertyTweener.Source = _offset;
				_propertyTweener.Target = _targetOffset;
				
				_tweenController.PlayOneShot();
            }
        }
    }
}
