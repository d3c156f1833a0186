/*
 * Keeps a RectTransform pinned to a target Transform's world position plus an offset. It is
 * refreshed in LateUpdate and whenever the offset changes, and it removes itself once the target
 * is gone or inactive.
 */
using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// Offsets the position of every Update relative the target's Transform's position.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class FollowRectTransformUIObject : MonoBehaviour, IFollowUIObject
    {
        RectTransform _rectTransform;
        [SerializeField] Vector3 _offset = Vector3.zero;
        bool _destroyIfTargetLost = true;

        public Transform TargetTransform { private get; set; }

        public Vector3 Offset
        {
            get { return _offset; }
            set
            {
                // Changing the offset repositions the object at once, which can also trigger the
                // destroy path.
                if(value != _offset)
                {
                    _offset = value;
                    UpdatePosition();
                }
            }
        }

        public Vector3 WorldSpaceOffset { private get; set; }

        public bool DestroyIfTargetLost
        {
            get { return _destroyIfTargetLost; }
            set { _destroyIfTargetLost = value; }
        }

        RectTransform RectTransform 
        {
			get 
            { 
                if (_rectTransform == null)
                {
                    _rectTransform = GetComponent<RectTransform>();
                }
                return _rectTransform; 
            }
        }

        void LateUpdate()
        {
            UpdatePosition();
        }

        void UpdatePosition()
        {
            // A null target, or one inactive in the hierarchy, counts as lost. By default the
            // whole object is then destroyed; otherwise it just stops moving.
            if (TargetTransform == null || !TargetTransform.gameObject.activeInHierarchy)
            {
                if (DestroyIfTargetLost)
                {
                    Destroy(gameObject);
                }
                return;
            }

            // The offset is added in world units to the target's world position.
            RectTransform.position = TargetTransform.position + Offset;
        }
    }
}
