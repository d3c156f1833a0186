using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Belsavel.Core;

namespace Belsavel.UI
{
    /// <summary>
    /// Moves a slider toward a target value at a fixed speed instead of jumping there.
    /// </summary>
    public class AnimatedSlider : MonoBehaviour
    {
        [SerializeField] private Slider _slider;
        [SerializeField] private float  _progressBarSpeed;
        /// <summary>
        /// This indicator can be optionally placed in the prefab toshow off the leading edge value of the progress bar
        /// It will be last child in hierarchy when this slider moves
        /// </summary>
        [SerializeField] private GameObject _indicator;
        
        // Private members
        private float _value;
        private bool  _progressBarMoving;
        
        public void Reset()
        {
            _slider.value = 0;
            _progressBarMoving = false;
        }
        
        public void SetSliderValue(float value, bool animate = true)
        {
            // The target is stored even while the bar is moving. The running coroutine reads it
            // every frame, so a new value redirects the bar without restarting it.
            _value = value;
            
            //if we aren't already moving, grab value from slider, then set it directly
            if (!_progressBarMoving)
            {
                if (animate)
                {
                    StartCoroutine(AnimateProgressBar());
                }
                else
                {
                    _slider.value = value;
                }
            }
        }

        public void BringIndicatorToFront()
        {
            if (_indicator != null)
            {
                _indicator.transform.SetAsLastSibling();
            }
        }

        private IEnumerator AnimateProgressBar()
        {
            _progressBarMoving = true;
            
            while (_progressBarMoving)
            {
                float targetValue = _value;
                // The speed is in slider units per second. At 0.5 and 60 fps, the bar moves about
                // 0.0083 per frame.
                float delta = Time.deltaTime * _progressBarSpeed;

                //if the target is higher than, then increment
                if (targetValue > _slider.value)
                {
                    // Clamping to the target prevents overshoot and lets the equality test below
                    // end the loop.
                    _slider.value = Mathf.Min(_slider.value + delta, targetValue);
                }
                else if (targetValue < _slider.value)
                {
                    _slider.value = Mathf.Max(_slider.value - delta, targetValue);
                }
                else
                {
                    _progressBarMoving = false;
                }
                
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
