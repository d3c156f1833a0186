/*
 * Shows a spotlight Image while a spotlight is active. When _localCanvas is a root canvas, the
 * image is taken to belong to a world object. On enable its rect is moved onto the UI canvas and
 * fitted over the on-screen bounds of its parent, and on disable it goes back to that parent.
 * Enabling also switches the object's layer, which disabling restores, and applies any scale and
 * rotation given to Configure.
 */
using Belsavel.Core;
using Belsavel.Spotlight;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI.Spotlight {
	/// <summary>
	/// Displays the spotlight image in the canvas so that its size can be configured as needed.
	/// spotlightImage should be clipped with the spotlightMask.
	/// </summary>
	public class SpotlightImage : MonoBehaviour, IConfigurable<TransformData>, ISpotlightObject {
		[SerializeField] private Image _spotlightImage;
		[SerializeField] private Canvas _localCanvas;
		[SerializeField] private RectTransform _localRectTransform;
		
		private Transform _cachedParent;
		private int _cachedLayer;
		private bool _isInUICanvas;
		private TransformData? _transformOverride;

		/// <summary>
		/// Without the image or the local canvas the component removes itself, so the spotlight
		/// methods can rely on both being set.
		/// </summary>
		private void Awake() {
			if ( _spotlightImage == null ) {
				gameObject.RemoveComponent<SpotlightImage>();
				return;
			}

			if ( _localCanvas == null ) {
				gameObject.RemoveComponent<SpotlightImage>();
				return;
			}

			if ( _localRectTransform == null ) {
				_localRectTransform = _localCanvas.GetComponent<RectTransform>();
			}

			_spotlightImage.enabled = false;
		}

		public void EnableSpotlight( int layer, Canvas uiCanvas ) {

			_cachedLayer = gameObject.layer;
			gameObject.layer = layer;

			_spotlightImage.enabled = true;
			_isInUICanvas = !_localCanvas.isRootCanvas;
			if ( !_isInUICanvas ) {
				var camera = Camera.main;
				// The parent from before reparenting supplies the world bounds, and
				// DisableSpotlight reparents back to it.
				_cachedParent = transform.parent;
				SpotlightUIUtils.MatchWorldObjectOnCanvas( _cachedParent.gameObject, camera, _localRectTransform, uiCanvas );
			}

			// Applied after the fitting, which sets only parent, anchors and position, so scale
			// and rotation from Configure are kept.
			if ( _transformOverride.HasValue ) {
				_localRectTransform.localScale = _transformOverride.Value.scale;
				_localRectTransform.localRotation = _transformOverride.Value.rotation;
			}
		}

		public void DisableSpotlight( int layer, Canvas uiCanvas ) {

			if ( !_isInUICanvas ) {
				_localRectTransform.SetParent( _cachedParent, false );
			}

			gameObject.layer = _cachedLayer;
			_spotlightImage.enabled = false;
		}

		public void Configure( TransformData data ) {
			_transformOverride = data;
		}
	}

	public static class SpotlightUIUtils {
		private static Vector3 CameraToCameraPoint( Camera camera1, Camera camera2, Vector3 position ) {

			var screenPt1 = camera1.WorldToScreenPoint( position );
			var screenPt2 = camera2.ScreenToWorldPoint( screenPt1 );
			
			return screenPt2;
		}

		public static void MatchWorldObjectOnCanvas( GameObject worldObject, Camera objectCamera, RectTransform uiObjectTransform, Canvas uiCanvas ) {
			
			Bounds bounds;

			// Without a collider, a 1 x 1 box with zero depth at the object's position is used.
			var collider = worldObject.GetComponentInChildren<Collider>();
			if ( collider != null ) {
				bounds = collider.bounds;
			} else
			{
				bounds = new Bounds( worldObject.transform.position, new Vector3( 1, 1 ) );
			}
			var boundsCenter = bounds.center;
			var uiLandingPosition = CameraToCameraPoint( objectCamera, uiCanvas.worldCamera, boundsCenter );

			var rectTransform = bounds.GetScreenRect( objectCamera );

			var uiTransform = uiCanvas.GetScreenRect();
			// This is the fraction of the canvas left outside the bounds. For a 1000 wide canvas
			// and a 200 wide bounds it is 0.8, which gives anchors of 0.4 and 0.6: a centred box
			// over the middle 20%.
			var outerMaskEdge = ( uiTransform.width - rectTransform.width ) / uiTransform.width;
			var outerVertMaskEdge = ( uiTransform.height - rectTransform.height ) / uiTransform.height;
			var anchorMin = new Vector2( outerMaskEdge / 2, outerVertMaskEdge / 2 );
			var anchorMax = new Vector2( 1 - anchorMin.x, 1 - anchorMin.y );

			uiObjectTransform.SetParent( uiCanvas.transform, false );
			uiObjectTransform.SetAnchor( Anchor.Center );
			uiObjectTransform.position = uiLandingPosition;
			uiObjectTransform.anchorMin = anchorMin;
			uiObjectTransform.anchorMax = anchorMax;
		}
	}
}
