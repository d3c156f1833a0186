/*
 * Freezes the picture behind a view. Cameras are rendered into this object's RawImage texture
 * through CameraUtils, using the _excludedCameras list, and are then paused while the image is
 * shown in their place. PauseAndDisplay and ResumeAndHide are a pair guarded by _camerasPaused:
 * repeating either call does nothing until the other one has run, and the four static events fire
 * around each call. The texture is rebuilt in Start and on each orientation or editor resolution
 * change, and a paused snapshot is then taken again.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Belsavel.UI {
	[RequireComponent( typeof( RawImage ) )]
	public class Snapshotter : MonoBehaviour {
		/// <summary>
		/// This array goes to every CameraUtils call, and only these cameras get their clear flags
		/// saved and adjusted. Awake reads it once, so later changes get no CameraData.
		/// </summary>
		[SerializeField] private Camera[] _excludedCameras;

		[SerializeField] private RenderTextureFormat _renderTextureFormat;

		/// <summary>
		/// Scales the canvas rect into the texture size; a 1080 x 1920 rect with 0.5 gives a 540 x
		/// 960 texture.
		/// </summary>
		[Header( "RenderTexture Quality Settings" )]
		[SerializeField] private float _resolutionMultiplier = 1f;

		[SerializeField] private DepthBufferPrecision _depthBufferPrecision = DepthBufferPrecision.TwentyFour;

		[SerializeField] private PostEffectsBase[] _postEffects;

		/// <summary>
		/// One entry per excluded camera, in array order; an entry may wrap a null camera, which
		/// CameraData then ignores.
		/// </summary>
		private readonly List<CameraData> _storedCameraData = new List<CameraData>();

		private RawImage _canvasImage;

		private bool _camerasPaused;

		private static Snapshotter _mainSnapshotter;

		/// <summary>
		/// Emits events before the Snapshotter begins rendering the cameras.
		/// </summary>
		public static event Action SnapshotWillActivate = delegate { };

		/// <summary>
		/// Emits events just after the Snapshotter is done rendering the cameras.
		/// </summary>
		public static event Action SnapshotDidActivate = delegate { };

		/// <summary>
		/// Emits events before the Snapshotter resumes the cameras back online.
		/// </summary>
		public static event Action SnapshotWillRemove = delegate { };

		/// <summary>
		/// Emits events just after the Snapshotter is done cleaning up.
		/// </summary>
		public static event Action SnapshotDidRemove = delegate { };

		public bool CamerasPaused { get { return _camerasPaused; } }

		/// <summary>
		/// the Snapshotter that is attached to the main canvas camera
		/// </summary>
		public static Snapshotter MainCanvasSnapshotter {
			get {
				// While the cache is null, each get repeats the lookup, for example before
				// MainViewManager exists or after the cached object is destroyed (Unity's == null
				// is then true).
				if ( _mainSnapshotter == null ) {
					var mainViewManager = ViewManagerRegistry.MainViewManager;
					if ( mainViewManager != null ) {
						_mainSnapshotter = mainViewManager.gameObject.GetComponentInChildren<Snapshotter>();
					}
				}

				return _mainSnapshotter;
			}
		}

		private RawImage CanvasImage {
			get {
				if ( _canvasImage == null ) {
					_canvasImage = gameObject.GetOrAddComponent<RawImage>();
				}
				return _canvasImage;
			}
		}

		private void Awake() {
			for ( int i = 0; i < _excludedCameras.Length; i++ ) {
				_storedCameraData.Add( new CameraData( _excludedCameras[ i ] ) );
			}
		}

		private void Start() {
			SetupTexture();
			AddListeners();
		}

		private void OnDestroy() {
			RemoveListeners();
			// SetupTexture created this texture, so it is destroyed here along with the component.
			if ( _canvasImage != null && _canvasImage.texture != null ) {
				Destroy( _canvasImage.texture );
			}
		}

		private void AddListeners() {
			DeviceOrientationEventManager.Instance.DeviceOrientationChanged += OnDeviceResolutionChanged;
			DeviceOrientationEventManager.Instance.EditorResolutionChanged += OnDeviceResolutionChanged;
		}

		private void RemoveListeners() {
			if ( DeviceOrientationEventManager.Instance != null ) {
				DeviceOrientationEventManager.Instance.DeviceOrientationChanged -= OnDeviceResolutionChanged;
				DeviceOrientationEventManager.Instance.EditorResolutionChanged -= OnDeviceResolutionChanged;
			}
		}

		/// <summary>
		/// Replacing the texture loses the snapshot, so a paused snapshotter recaptures at the new
		/// size. ResumeAndHide has to run first, because PauseAndDisplay returns early while
		/// _camerasPaused is true.
		/// </summary>
		private void OnDeviceResolutionChanged() {
			SetupTexture();
			
			if ( _camerasPaused )
			{
				ResumeAndHide();
				PauseAndDisplay();
			}
		}

		/// <summary>
		/// The cast truncates: a 1079.6 wide rect with multiplier 1 gives 1079.
		/// </summary>
		private int RenderTextureWidth { get { return (int)( CanvasImage.rectTransform.rect.width * _resolutionMultiplier ); } }

		private int RenderTextureHeight { get { return (int)( CanvasImage.rectTransform.rect.height * _resolutionMultiplier ); } }

		/// <summary>
		/// Destroying the old texture first stops each rebuild from leaking a RenderTexture; the
		/// image stays hidden until PauseAndDisplay.
		/// </summary>
		private void SetupTexture() {
			if ( CanvasImage.texture != null ) {
				Destroy( CanvasImage.texture );
			}

			var newRenderTexture = new RenderTexture( RenderTextureWidth, RenderTextureHeight, (int)_depthBufferPrecision, _renderTextureFormat );
			CanvasImage.texture = newRenderTexture;
			CanvasImage.enabled = false;
		}

		public void PauseAndDisplay() {
			if ( _camerasPaused )
				return;

			SnapshotWillActivate();

			// Clear flags are stored before PrepareSnapshot changes them, so ResumeAndHide
			// restores the originals and not the snapshot settings.
			for ( int i = 0; i < _storedCameraData.Count; i++ ) {
				if ( _storedCameraData[i] != null ) {
					_storedCameraData[ i ].StoreClearFlags();
					_storedCameraData[ i ].PrepareSnapshot();
				}
			}

			_camerasPaused = true;

			CanvasImage.enabled = true;

			// Capture comes before pausing, and post effects then act on the captured texture.
			CameraUtils.RenderAllCamerasToTexture( (RenderTexture)CanvasImage.texture, _excludedCameras );
			CameraUtils.PauseAllCameras( _excludedCameras );

			ApplyPostEffects();
			
			SnapshotDidActivate();
		}

		public void ResumeAndHide() {
			if ( !_camerasPaused )
				return;
			
			SnapshotWillRemove();

			// Undoes PauseAndDisplay: flags are restored, cameras resumed and the image hidden
			// before the paused flag clears and SnapshotDidRemove fires.
			for ( int i = 0; i < _storedCameraData.Count; i++ ) {
				if ( _storedCameraData[i] != null ) {
					_storedCameraData[i].ResetClearFlags();
				}
			}
			CameraUtils.ResumeAllCameras( _excludedCameras );

			if ( CanvasImage != null )
				CanvasImage.enabled = false;

			_camerasPaused = false;
			SnapshotDidRemove();
		}

		private void ApplyPostEffects() {
			if ( _postEffects == null )
				return;
			
			var renderTexture = (RenderTexture)CanvasImage.texture;
			for ( int i = 0; i < _postEffects.Length; i++ ) {
                // Each effect reads and writes the same texture, so every effect works on the
                // previous effect's output. MarkRestoreExpected marks this in-place reuse without
                // a clear as intended.
                renderTexture.MarkRestoreExpected();
				_postEffects[i].ApplyEffect( renderTexture, renderTexture );
			}
		}

		private class CameraData {
			private Camera _camera;

			private CameraClearFlags _storedClearFlags;

			public CameraData( Camera camera ) { _camera = camera; }

			public void StoreClearFlags() {
				if ( _camera == null )
					return; 

				_storedClearFlags = _camera.clearFlags;
			}

			public void PrepareSnapshot() {
				if ( _camera == null )
					return;
				
				// Only Nothing is changed. Depth makes the camera clear its depth during the
				// snapshot while keeping the colour below it, and ResetClearFlags brings back the
				// stored value.
				if ( _camera.clearFlags == CameraClearFlags.Nothing ) {
					_camera.clearFlags = CameraClearFlags.Depth;
				}
			}

			public void ResetClearFlags() {
				if ( _camera == null )
					return;
				
				_camera.clearFlags = _storedClearFlags;
			}
		}

		/// <summary>
		/// Each value is the depth-buffer bit count passed to the RenderTexture constructor; Zero
		/// means no depth buffer.
		/// </summary>
		private enum DepthBufferPrecision {
			Zero = 0,
			Sixteen = 16,
			TwentyFour = 24,
		}
	}
}
