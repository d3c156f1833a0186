/*
 * Drives a public instance float property of any component, found by name through reflection, from
 * Source to Target along a timing curve.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;

namespace Belsavel.UI
{
    // Tween helper that modifies target properties on arbitrary components.
    // EX: TargetComponent = Light, PropertyName = "Intensity"
    public class TweenNumericProperty : TweenBase, Core.ITargetable<float>
    {
        [SerializeField]
        private float _source;

        [SerializeField]
        private Component _targetComponent;

        [SerializeField]
        [HideInInspector]
        private string _propertyName;
        /// <summary>
        /// Reflection cache, filled on first use and cleared only when the component or property
        /// name is unset.
        /// </summary>
        private PropertyInfo _propertyInfo;

        [SerializeField]
        private AnimationCurve _timingCurve = AnimationCurve.Linear(0.1f, 0.1f, 1.0f, 1.0f);

        [SerializeField]
        private float _target = 1.0f;

        public float Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public float Target
        {
            get { return _target; }
            set { _target = value; }
        }

        private PropertyInfo PropertyInfo
        {
            get
            {
                if (_targetComponent != null && !string.IsNullOrEmpty(_propertyName))
                {
                    // When the property is not found the cache stays null, so the lookup repeats
                    // each call and UpdateTween returns early.
                    if (_propertyInfo == null)
                        _propertyInfo = _targetComponent.GetType().GetProperty(_propertyName, BindingFlags.Public | BindingFlags.Instance);
                }
                else
                {
                    _propertyInfo = null;
                }

                return _propertyInfo;
            }
        }

        public override void UpdateTween(float clipTime)
        {
            if (PropertyInfo == null)
                return;

            // Evaluate timing curve to determine our current 'place' in the tween
            float t = this._timingCurve.Evaluate(clipTime);

            // Evaluate the lerp, and apply to the target property
            float value = LerpUnclamped(this.Source, this.Target, t);
            // SetValue needs the property to accept a float; the lerp is unclamped, so curve
            // values above 1 push the property past Target.
            PropertyInfo.SetValue(_targetComponent, value, null);
        }
    }
}
