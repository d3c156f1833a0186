/*
 * Base for components that a tween controller drives: each one finds or creates a controller in
 * Awake and registers itself through ParentController, then receives a clip value in UpdateTween
 * whenever that controller updates its children. Subclasses override UpdateTween to map the value
 * onto a property, and can use the unclamped lerp helpers so curves outside 0..1 extrapolate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Belsavel.Core;

namespace Belsavel.UI
{
    /// <summary>
    /// Base class of all tweening items used within this package.
    /// </summary>
    [ExecuteInEditMode]
    public abstract class TweenBase : MonoBehaviour
    {
        /// <summary>
        /// Backing field for ParentController; change it only through the property so the
        /// controller's child list stays in step.
        /// </summary>
        TweenControllerBase _controller;
        [HideInInspector]
        public TweenControllerBase _controllerOverride;
        [HideInInspector]
        public float DelayAnim; // On playing the controller, delay the start of this tween by this time.
        [HideInInspector]
        public bool AlwaysEvaluate;
        [HideInInspector]
        public float EndTime = 1f; // On playing the controller, the tween will be at end in this time

        public TweenControllerBase ParentController
        {
            get { return _controller; }
            set
            {
                if (_controller != value)
                {
                    // Unregistering from the old controller before registering with the new one
                    // keeps this tween in a single controller's list.
                    if (_controller != null)
                        _controller.UnregisterChild(this);
                    _controller = value;
                    if (_controller != null)
                        _controller.RegisterChild(this);
                }
            }
        }

        /// <summary>
        /// Lookup order is the inspector override, a TweenController on this object, one on a
        /// parent, and finally a new TweenController added here, so a controller is always found.
        /// </summary>
        protected virtual void Awake()
        {
            ParentController = _controllerOverride;
            if (ParentController == null)
            {
                ParentController = GetComponent<TweenController>();
            }
            if (ParentController == null)
            {
                ParentController = transform.GetComponentInParent<TweenController>();
            }
            if (ParentController == null)
            {
                ParentController = gameObject.AddComponent<TweenController>();
            }
        }

        public virtual void UpdateTween(float clipTime)
        {
        }

        /// <summary>
        /// Extrapolates past the ends instead of clamping: from 0 to 10, t = 1.5 gives 15 and t =
        /// -0.5 gives -5.
        /// </summary>
        protected static float LerpUnclamped(float from, float to, float t)
        {
            return (1.0f - t) * from + t * to;
        }

        protected static Vector3 LerpUnclamped(Vector3 v1, Vector3 v2, float value)
        {
				return new Vector3(v1.x+(v2.x-v1.x)*value, v1.y + (v2.y - v1.y)*value, v1.z + (v2.z - v1.z)*value);
        }
    }
}
