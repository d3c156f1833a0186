using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    /// <summary>
    /// Like FollowTransformUIObject but tracks a fixed world point, with no screen-bounds check,
    /// scaling or lost-target handling.
    /// </summary>
    public class FollowWorldPositionUIObject : MonoBehaviour
    {
        // properties
        public Vector3 WorldPosition { private get; set; } //Transform representing a location in world-space to position ourselves at

        [SerializeField]
        private Vector3 _offset;
        public Vector3 Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        // private vars

        private Canvas _uiCanvas;
        private RectTransform _canvasRect;
	
		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start()
		{
            _uiCanvas = this.GetComponentInParent<Canvas>();
            if (_uiCanvas != null)
            {
                _canvasRect = _uiCanvas.transform as RectTransform;
            }
        }

        /// <summary>
        /// LateUpdate this instance.
        /// </summary>
        private void LateUpdate()
        {
            // retry to get the canvas if not there already
            if (_uiCanvas == null)
            {
                // The canvas may not be a parent yet at Start, so the lookup is retried each frame
                // until it is found.
                _uiCanvas = this.GetComponentInParent<Canvas>();
                if (_uiCanvas != null)
                {
                    _canvasRect = _uiCanvas.transform as RectTransform;
                }
            }
            
            // check if ui canvas is null because it can get cleaned up before we do sometimes
		    if (_uiCanvas == null || _canvasRect == null)
            {
                // if the parent has gone, we're also invalid!
                Destroy(gameObject);                
                return;
            }

            // WorldPosition defaults to the world origin until it is set.
            Vector2 posScreen = RectTransformUtility.WorldToScreenPoint(Camera.main, WorldPosition);

            Vector3 pos;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle (_canvasRect, posScreen, _uiCanvas.worldCamera, out pos)) 
            {
                transform.position = pos + _offset;
            }
        }
    }
}
