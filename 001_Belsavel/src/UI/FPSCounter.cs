/*
 * Shows the frame rate in a Text component, but only in debug builds; in other builds the
 * GameObject destroys itself in Awake. Each frame adds one rate sample, and every updateInterval
 * seconds the average is shown, colored by range, and the sums are reset.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class FPSCounter : MonoBehaviour
    {
        public float updateInterval = 0.5F;

        private float _accum;
        private int _frames;
        private float _timeLeft;

        private Text _guiText;
        private string _fpsInfo;


        private void Awake()
        {
            if (!UnityEngine.Debug.isDebugBuild)
            {
                Destroy(this.gameObject);
                return;
            }
            _guiText = this.gameObject.GetOrAddComponent<Text>();
        }

        private void Start()
        {
            if(!_guiText)
            {
                enabled = false;
                return;
            }
            _timeLeft = updateInterval;
            _fpsInfo = "N/A";
        }

        private void Update()
        {
            _timeLeft -= Time.deltaTime;
            // Adds this frame's instantaneous rate, scaled by timeScale. A 0.02 s frame at
            // timeScale 1 adds 50, and at timeScale 0 every sample is 0.
            _accum += Time.timeScale / Time.deltaTime;
            _frames++;
            
            // Interval ended - update GUI text and start new interval
            if (_timeLeft <= 0.0)
            {
                // This is the average of per-frame rates, not frames divided by time. Frames of
                // 0.01 s and 0.03 s give (100 + 33.3) / 2 ≈ 66.7.
                var fps = _accum / _frames;

                _fpsInfo = string.Format("{0:F2} FPS", fps);
                _guiText.text = _fpsInfo;
                // Below 10 is red, 10 up to 30 is yellow, and 30 or more is green.
                if (fps < 10)
                {
                    _guiText.color = Color.red;
                }
                else if (fps < 30)
                {
                    _guiText.color = Color.yellow;
                }
                else
                {
                    _guiText.color = Color.green;
                }

                _timeLeft = updateInterval;
                _accum = 0.0F;
                _frames = 0;
            }
        }

        public string FpsInfo
        {
            get { return _fpsInfo; }
        }
    }
}
