using System;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavel.UI {
	/// <summary>
	/// Scratch-off effect driven by a prefab rig.
	/// - implements IDisposable for cleanup
	/// - configured by way of IConfigurable so that the component does not have to know the configuration source
	/// </summary>
	public class ScratcherEffectManager : MonoBehaviour, IDisposable, IConfigurable<RawImage> {
		private static IPrefabLoadRequest _loadRequest;
		private static ScratcherEffectManager _instance;
		[SerializeField] private Camera _camera;
		[SerializeField] private GameObject _eraser;
		[SerializeField] private Material _targetImageMaterial;

		[SerializeField]
		private
		int _sampleDivider = 1;

		[SerializeField]
		private
		float _minDistanceStep = 1;

		private GameObject _parent;
		private Color32[] _temporaryPixels;
		private Texture2D _temporaryTexture;
		private RenderTexture _renderTexture;
		private RawImage _targetImage;
		private EventTrigger _targetEventTrigger;

		public bool IsScratchingEnabled { get; set; }

		public int SampleDivider { get { return this._sampleDivider; } set { this._sampleDivider = value; } }

		/// <summary>
		/// Instantiates the scratcher rig prefab through PrefabLoader on a new container object
		/// and passes the manager to the callback.
		/// The callback receives null if a rig is already loading or loaded.
		/// </summary>
		public static void LoadScratcherEffectManager( Action<ScratcherEffectManager> loadedCallback ) {
			if ( loadedCallback == null ) {
				return;
			}

			// Only one rig may exist at a time; a second request while one is loading or alive
			// gets null rather than waiting.
			if ( _loadRequest != null || _instance != null ) {
				loadedCallback( null );

				return;
			}

			var parent = new GameObject( "ScratcherEffectContainer" );

			_loadRequest = PrefabLoader.InstantiateOnObject( parent, "ScratcherEffectRig", 
				( (GameObject go) => {
					// Clear the pending request before handing out the instance so a later Load
					// call sees the loaded instance rather than a load in progress.
					_loadRequest = null;

					_instance = go.GetComponent<ScratcherEffectManager>();
					_instance._parent = parent;

					loadedCallback( _instance );
				} ) );
		}

		public static void CancelLoadScratcherEffectManager() {
			if ( _loadRequest != null ) {
				_loadRequest.Cancel();
				_loadRequest = null;
			}
		}

		public void Dispose() {
			_instance = null;

			_temporaryTexture = null;

			UnregisterForInputEvents();

			if ( _renderTexture != null ) {
				_renderTexture.Release();
				_renderTexture = null;
			}

			if ( _parent != null ) {
				// Both the prefab instance and its container are torn down; _parent is only set
				// once loading completed.
				PrefabLoader.DestroyObject( gameObject, "ScratcherEffectRig" );
				Destroy( _parent );
				_parent = null;
			}
		}

		public float GetProgress() {

			if ( _renderTexture == null )
				return 0;

			// Reads the whole render texture back to the CPU each call, so this runs at the cost
			// of a full-size readback.
			var rect = new Rect( 0, 0, _renderTexture.width, _renderTexture.height );
			RenderTexture.active = _renderTexture;
			// _temporaryTexture is created in Configure with the same size as the render texture,
			// so the read rectangle always fits.
			_temporaryTexture.ReadPixels( rect, 0, 0, false );
			RenderTexture.active = null;

			_temporaryPixels = _temporaryTexture.GetPixels32();

			int nonClearPixelCount = 0;
			for ( int i = 0; i < this._temporaryPixels.Length; i += this.SampleDivider ) {
				if ( !Mathf.Approximately( this._temporaryPixels[ i ].a, 0 ) )
					nonClearPixelCount++;
			}

			// Fraction of sampled pixels that are not fully transparent, as a number of sampled
			// pixels over the number of samples; e.g. 1000 pixels with SampleDivider 4 gives 250
			// samples, and 100 opaque samples gives 0.4. SampleDivider must be at least 1 or the
			// loop never advances.
			return nonClearPixelCount / ( this._temporaryPixels.Length / (float)this.SampleDivider );
		}

		public void ResetScratcher() {
			IsScratchingEnabled = false;
			// Clear leaves the covering fully transparent, so GetProgress reports zero afterward.
			SetRenderTextureColor( Color.clear );
			_eraser.SetActive( false );
		}

		public void ClearScratcher() {
			IsScratchingEnabled = false;
			SetRenderTextureColor( Color.black );
		}

		/// <summary>
		/// Here we're setting up the render texture to display in the target image.
		///
		///	The target image is considered fixed size, so we take advantage of the different methods in RectTransformExtensions
		///	to grab that size and use it to generate the texture.
		///
		///	We also set the camera to render to that texture.
		/// 
		/// If targetImageMaterial is not set, the render texture will not be clipped by the target image's rect transform.
		/// 
		/// </summary>
		/// <param name="targetImage">Target image.</param>
		public void Configure( RawImage targetImage ) {
			// assuming target image is fixed size
			_targetImage = targetImage;
			// The texture size is fixed here from the image's current screen rect; a later resize
			// of the image is not picked up until Configure runs again.
			Rect screenRect = _targetImage.rectTransform.GetScreenRect( _targetImage.canvas.worldCamera );
			var screenWidth = Mathf.FloorToInt( screenRect.width );
			var screenHeight = Mathf.FloorToInt( screenRect.height );
			_renderTexture = new RenderTexture( screenWidth, screenHeight, 0, RenderTextureFormat.ARGB32 );
			_temporaryTexture = new Texture2D( screenWidth, screenHeight, TextureFormat.ARGB32, false );
			targetImage.texture = _renderTexture;
			_camera.targetTexture = _renderTexture;

			if ( _targetImageMaterial != null ) {
				targetImage.material = _targetImageMaterial;
			}

			RegisterForInputEvents( targetImage );

			// Starts cleared and with scratching off; callers must set IsScratchingEnabled before
			// drags have any effect.
			ResetScratcher();
		}

		private void OnBeginDrag( BaseEventData eventData ) {
			if ( !IsScratchingEnabled )
				return;
			
			MoveEraserWithTouch( eventData );
			_eraser.SetActive( true );
		}

		private void OnDrag( BaseEventData eventData ) {
			if ( !IsScratchingEnabled )
				return;
			
			MoveEraserWithTouch( eventData );
		}

		private void OnEndDrag( BaseEventData eventData ) {
			if ( !IsScratchingEnabled )
				return;
			
			_eraser.SetActive( false );
		}

		private void MoveEraserWithTouch( BaseEventData eventData ) {
			var pointerEventData = eventData as PointerEventData;
			if ( pointerEventData == null )
				return;
			
			Vector2 localPoint;

			var uiWorldCamera = _targetImage.canvas.worldCamera;
			if ( RectTransformUtility.ScreenPointToLocalPointInRectangle( _targetImage.rectTransform, pointerEventData.pointerCurrentRaycast.screenPosition, uiWorldCamera, out localPoint ) ) {
				// Steps the eraser toward the touch point in increments of at most
				// _minDistanceStep, rendering after each step so fast drags leave a continuous
				// trail instead of gaps; _minDistanceStep must be above zero or this loop never
				// ends.
				while ( Vector3.Distance( _eraser.transform.localPosition, localPoint ) > 0f ) {
					_eraser.transform.localPosition = Vector3.MoveTowards( _eraser.transform.localPosition, localPoint, _minDistanceStep );
					_camera.Render();
				}
			}
		}

		private void RegisterForInputEvents( RawImage targetImage ) {
			
			// Removes listeners from a previous target first so a second Configure does not leave
			// old handlers attached.
			if ( _targetEventTrigger != null ) {
				UnregisterForInputEvents();
			}
			
			_targetEventTrigger = targetImage.GetOrAddComponent<EventTrigger>();
			_targetEventTrigger.AddListenerForType( EventTriggerType.BeginDrag, OnBeginDrag );
			_targetEventTrigger.AddListenerForType( EventTriggerType.Drag, OnDrag );
			_targetEventTrigger.AddListenerForType( EventTriggerType.EndDrag, OnEndDrag );
		}

		private void UnregisterForInputEvents() {
			if ( _targetEventTrigger == null ) {
				return;
			}
			
			_targetEventTrigger.RemoveListenerForType( EventTriggerType.BeginDrag, OnBeginDrag );
			_targetEventTrigger.RemoveListenerForType( EventTriggerType.Drag, OnDrag );
			_targetEventTrigger.RemoveListenerForType( EventTriggerType.EndDrag, OnEndDrag );

			_targetEventTrigger = null;
		}

		private void SetRenderTextureColor( Color color ) {
			if ( _renderTexture == null )
				return;
			
			RenderTexture.active = _renderTexture;
			GL.Begin( GL.TRIANGLES );
			GL.Clear( true, true, color );
			GL.End();
			RenderTexture.active = null;
		}
	}
}
