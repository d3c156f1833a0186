using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Spreads a number of container transforms evenly along a curve, under the curve's transform.
    /// Moving the curve offset slides them all along it, wrapping from the end to the start; each
    /// is scaled from startScale at the start of the curve to endScale at its end.
    /// </summary>
    public class CurveContainerPlotter
    {
        private readonly BaseCurve _curve;
        private readonly Transform[] _containers;
        private readonly float _startScale;
        private readonly float _endScale;
        private float _curveOffset;

        public CurveContainerPlotter(BaseCurve curve, int count, float curveOffset, float startScale, float endScale)
        {
            _curve = curve;
            _startScale = startScale;
            _endScale = endScale;

            _containers = new Transform[count];
            for (int i = 0; i < count; i++)
            {
                var container = new GameObject("Container" + i).transform;
                container.SetParent(curve.transform, false);
                _containers[i] = container;
            }

            CurveOffset = curveOffset;
        }

        public Transform this[int index]
        {
            get { return _containers[index]; }
        }

        public float CurveOffset
        {
            set
            {
                _curveOffset = value;
                Plot();
            }
        }

        public void Cleanup()
        {
            for (int i = 0; i < _containers.Length; i++)
            {
                if (_containers[i] != null)
                {
                    Object.Destroy(_containers[i].gameObject);
                }
            }
        }

        private void Plot()
        {
            for (int i = 0; i < _containers.Length; i++)
            {
                float t = Mathf.Repeat(_curveOffset + (float)i / _containers.Length, 1f);
                _containers[i].localPosition = _curve.GetPoint(t);
                _containers[i].localScale = Vector3.one * Mathf.Lerp(_startScale, _endScale, t);
            }
        }
    }
}
