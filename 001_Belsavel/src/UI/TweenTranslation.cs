/*
 * Offsets the local position from the position captured in Start by three per-axis curves scaled
 * by ScaleCurve.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenTranslation : TweenBase
    {
        private Vector3 _nominalPosition;
        /// <summary>
        /// These defaults start at key 0.1, so clip values below 0.1 offset each axis by 0.1 times
        /// ScaleCurve.
        /// </summary>
        public AnimationCurve CurveX = AnimationCurve.Linear(0.1f, 0.1f, 1.0f, 1.0f);
        public AnimationCurve CurveY = AnimationCurve.Linear(0.1f, 0.1f, 1.0f, 1.0f);
        public AnimationCurve CurveZ = AnimationCurve.Linear(0.1f, 0.1f, 1.0f, 1.0f);
        
        public float ScaleCurve = 1f;
        
        void Start()
        {
            _nominalPosition = this.transform.localPosition;
        }
        
        public override void UpdateTween(float clipTime)
        {
            Vector3 pos = Vector3.zero;
            // Nominal x 10, curve value 0.5 and ScaleCurve 4 give x = 12; each axis is recomputed
            // from the nominal position, not accumulated.
            pos.x = _nominalPosition.x + (this.CurveX.Evaluate(clipTime) * ScaleCurve);
            pos.y = _nominalPosition.y + (this.CurveY.Evaluate(clipTime) * ScaleCurve);
            pos.z = _nominalPosition.z + (this.CurveZ.Evaluate(clipTime) * ScaleCurve);
            
            this.transform.localPosition = pos;
        }
    }
}
