using System;
using UnityEngine;
using Belsavel.UI;
using UnityEngine.EventSystems;

namespace Belsavel.UI
{
	/// <summary>
	/// A UI behaviour that will follow and track a world-space entity from the UI camera
	/// and show world-space elements in the UI.
	/// </summary>
	public class FollowTransformUIObject : MonoBehaviour, IFollowUIObject
	{
		/// <summary>
		/// When set, LateUpdate rescales by how far one world unit to the camera's right spans on
		/// screen, times zoomBaseScale.
		/// </summary>
		public bool changeScaleWhenZoom;
		public float zoomBaseScale;
		
		private int _screenWidth;
		private int _screenHeight;
		public bool followRotation;
		/// <summary>
		/// Invoked on every LateUpdate while the target is null or inactive, not just once, unless
		/// the object is destroyed first.
		/// </summary>
		public Action targetLostCallback;
		public bool hasZoomLimit;
		public float zoomLimit;
		
		//Interface-backing variables
		[SerializeField]
		private Vector3 _offset;
		
		[SerializeField]
		private Vector3 _worldSpaceOffset;
		
		private Canvas _uiCanvas;
		private RectTransform _canvasRect;
		
		[SerializeField]
		private bool _destroyIfTargetLost = true;
		
		/// <summary>
		/// Null disables following; OnEnable then does nothing and UpdatePosition reports the
		/// target as lost.
		/// </summary>
		public Transform TargetTransform { private get; set; } //Transform representing a location in world-space to position ourselves at
		public Vector3 Offset
		{
			get { return _offset; }
			set
			{
				// Only a changed value repositions, so setting the same offset every frame costs
				// nothing.
				if (value != _offset)
				{
					_offset = value;
					UpdatePosition();
				}
				
			}
		}
		public Vector3 WorldSpaceOffset
		{
			get { return _worldSpaceOffset; }
			set
			{
				if (value != _worldSpaceOffset)
				{
					_worldSpaceOffset = value;
					UpdatePosition();
				}
				
			}
		}
		
		public bool DestroyIfTargetLost
		{
			get { return _destroyIfTargetLost; }
			set { _destroyIfTargetLost = value; }
		}
		
		private Canvas ParentCanvas
		{
			get
			{
				// Rechecked on each access, so a canvas that was destroyed is looked up again and
				// the cached rect is dropped with it.
				if (_uiCanvas == null)
				{
					_uiCanvas = GetComponentInParent<Canvas>();
					_canvasRect = null; //invalidate canvas rect
				}
				return _uiCanvas;
			}
		}
		
		/// <summary>
		/// UI Canvas's RectTransform - used for translating screen points to this RectTransform's local space
		/// </summary>
		/// <value>The canvas rect.</value>
		private RectTransform CanvasRect
		{
			get
			{
				if (_canvasRect == null)
				{
					_canvasRect = ParentCanvas.transform as RectTransform;
				}
				
				return _canvasRect;
			}
		}
		
		/// <summary>
		/// Awake this instance.
		/// </summary>
		private void Awake()
		{
			//Establish screen dimensions once
			RefreshScreenSize();
			// Cached sizes feed the safe-bounds test, so they must follow orientation changes;
			// OnDestroy removes this handler again.
			Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged += RefreshScreenSize;
		}
		
		//----------------------
		// Component Functions
		private void OnEnable()
		{
			// Parks the widget offscreen when it is enabled over a far-off target, since
			// LateUpdate will not move it while the target stays out of bounds.
			if (TargetTransform == null)
				return;
				
			Vector3 posWorldSpace = TargetTransform.position + _worldSpaceOffset;
			Vector2 posUIScreenSpace = RectTransformUtility.WorldToScreenPoint(Camera.main, posWorldSpace);
			
			bool isOutsideSafeScreenBounds = IsOutsideSafeScreenBounds(posUIScreenSpace);
			if (isOutsideSafeScreenBounds)
			{
				MoveObjectOffscreen();
				return;
			}
		}
		
		/// <summary>
		/// LateUpdate this instance.
		/// </summary>
		private void LateUpdate()
		{
			UpdatePosition();
		}
		
		/// <summary>
		/// OnDestroy is called when the MonoBehaviour will be destroyed.
		/// </summary>
		private void OnDestroy()
		{
			Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged -= RefreshScreenSize;
		}
		
		
		
		//---------------------
		// Internal Functions
		/// <summary>
		/// Moves the UI object offscreen.
		/// </summary>
		private void MoveObjectOffscreen()
		{
			Vector3 posWorldSpace;
			// One full screen below and left of the origin, which is outside the visible area on
			// any screen size.
			Vector2 posScreenSpace = new Vector2(-Screen.width, -Screen.height);
			
			if (RectTransformUtility.ScreenPointToWorldPointInRectangle(CanvasRect, posScreenSpace, ParentCanvas.worldCamera, out posWorldSpace))
			{
				transform.position = posWorldSpace;
			}
		}
		
		/// <summary>
		/// Establish the Screen size.
		/// </summary>
		private void RefreshScreenSize()
		{
			_screenWidth = Screen.width;
			_screenHeight = Screen.height;
		}
		
		/// <summary>
		/// Position the UI element above our TargetTransform, assuming we are under a Canvas for Unity 4.6 UI surface
		/// </summary>
		private void UpdatePosition()
		{
			// check if UI canvas is null because it can get cleaned up before we do sometimes
			if (ParentCanvas == null || CanvasRect == null)
			{
				// If the parent has gone, we're also invalid!
				Destroy(gameObject);
				return;
			}
			
			// An inactive target counts as lost, the same as a destroyed one.
			if (TargetTransform == null || TargetTransform.gameObject.activeInHierarchy == false)
			{
				if (targetLostCallback != null)
					targetLostCallback();
					
				if (DestroyIfTargetLost)
					Destroy(gameObject);
				return;
			}
			//-------------------------
			// Moves this widget to follow the TargetTransform in worldspace, does the necessary conversions to position it in UIspace...
			
			if (Camera.main == null)
				return;
			
			Vector3 posWorldSpace = TargetTransform.position + _worldSpaceOffset;
			Vector2 posUIScreenSpace = RectTransformUtility.WorldToScreenPoint(Camera.main, posWorldSpace);
			
			// Skip updating object position when it is outside the screen bounds. 
			// Otherwise, the element could be moved outside the visible screen area and need to resort to ad hoc offsets to move it back on to the screen.
			bool isOutsideSafeScreenBounds = IsOutsideSafeScreenBounds(posUIScreenSpace);
			if (isOutsideSafeScreenBounds)
				return;
			
			// Screen distance of one camera-right unit at the target shrinks as the camera zooms
			// out, which drives the scale below.
			Vector2 posUIScreenSpaceForward = RectTransformUtility.WorldToScreenPoint(Camera.main, posWorldSpace + Camera.main.transform.right);
			
			Vector3 posUI;
			
			if (RectTransformUtility.ScreenPointToWorldPointInRectangle(CanvasRect, posUIScreenSpace, ParentCanvas.worldCamera, out posUI))
			{
				transform.position = posUI + _offset;
				
				if(followRotation)
					transform.rotation = TargetTransform.rotation;
				
				if (changeScaleWhenZoom)
				{
					Vector2 zoomVector = posUIScreenSpaceForward - posUIScreenSpace;
					
					// Normalising by screen size keeps scale independent of resolution: 108 px
					// across a 1080 px wide screen gives 0.1 before zoomBaseScale.
					Vector2 screenVector = new Vector2(zoomVector.x / Screen.width, zoomVector.y / Screen.height);
					float scale = screenVector.magnitude * zoomBaseScale;
					
					if (hasZoomLimit)
						scale = Mathf.Min(zoomLimit, scale);
					transform.localScale = new Vector3(scale, scale, scale);
				}
			}
		}
		
		/// <summary>
		/// Determines whether the point is outside safe screen bounds. 
		/// Points inside the safe screen bounds have roughly one screen-width available outside any screen bound.
		/// </summary>
		/// <returns><c>true</c> if this instance is outside UI screen bounds the specified point; otherwise, <c>false</c>.</returns>
		/// <param name="screenPoint">Screen point.</param>
		private bool IsOutsideSafeScreenBounds(Vector2 screenPoint)
		{
			// Allows one screen size past each edge: on a 1000 px wide screen, x from -1000 to
			// 2000 counts as inside.
			bool isOutside = (screenPoint.x < (-_screenWidth)) ||
				(screenPoint.x > (_screenWidth * 2.0f)) ||
				(screenPoint.y < (-_screenHeight)) ||
				(screenPoint.y > (_screenHeight * 2.0f));
			
			return isOutside;
		}
	}
}
