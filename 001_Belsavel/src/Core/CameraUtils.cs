using UnityEngine;
using Belsavel.LorreNo;

using System.Collections.Generic;

namespace Belsavel.Core
{
	/// <summary>
	/// Static maps that outlive scenes, so every registration must be removed when its camera goes
	/// away.
	/// </summary>
	public static class CameraUtils
	{
		#region Public Constants
		public const string kUICameraName = "UI";
		public const string kMainCameraName = "Main";
		public const string kUI3DCameraName = "UI3D";
		#endregion

		#region Camera Enumerations
		public enum CameraType
		{
			GameCamera,
			UICamera,
			UI3DCamera
		}
		#endregion

		#region Camera Container Methods
		private static Dictionary<string, Camera> _cameraMapByName = new Dictionary<string, Camera>();
		private static Dictionary<CameraType, List<Camera>> _cameraMapByType = new Dictionary<CameraType, List<Camera>>(); 

		/// <summary>
		/// Registers the camera into an internal map. Also maintains a list of cameras per camera type.
		/// </summary>
		/// <param name="name">A convenient name of the camera, that can be addressed</param>
		/// <param name="type">The default purpose of the camera</param>
		/// <param name="camera">A reference to Camera object, which will get mapped</param>
		public static void RegisterCamera(string name, CameraType type, Camera camera) 
		{
			// Dictionary.Add throws on a duplicate name. The per-type list ignores duplicates
			// instead.
			_cameraMapByName.Add(name, camera);

			if (!_cameraMapByType.ContainsKey(type)) 
			{
				_cameraMapByType.Add(type, new List<Camera>());
			}
			List<Camera> cameraList = _cameraMapByType[type];
			if (!cameraList.Contains(camera))
			{
				cameraList.Add(camera);
			}
		}
		public static void UnregisterCamera(string name, CameraType type) 
		{
			// The indexer throws KeyNotFoundException for a name that was never registered.
			var camera = _cameraMapByName[name];
			_cameraMapByName.Remove(name);

			if (_cameraMapByType.ContainsKey(type)) 
			{
				List<Camera> cameras = _cameraMapByType[type];
				cameras.Remove(camera);
			}
		}

		public static Camera GetCameraByName(string name) 
		{
			return _cameraMapByName.GetValueOrDefault(name);
		}

		public static List<Camera> GetAllCamerasByType(CameraType type) 
		{
			return _cameraMapByType.GetValueOrCreateNew(type);
		}
		#endregion

		#region Camera Rendering
		public static void RenderCameraToTexture(Camera camera, RenderTexture texture) 
		{
			// Inactive or disabled cameras are skipped.
			if(!camera.isActiveAndEnabled) 
			{
				return;
			}

			var oldTargetTexture = camera.targetTexture;
			camera.targetTexture = texture;
			camera.Render();
			// Restores the previous target so the camera keeps rendering where it did before.
			camera.targetTexture = oldTargetTexture;
		}

		public static void RenderAllCamerasToTexture(RenderTexture texture, Camera[] excludedCameras = null) 
		{
			// Camera.allCameras holds only enabled cameras. All of them draw into the same
			// texture, one after another.
			var allCameras = Camera.allCameras;
			foreach (var camera in allCameras) 
			{
				if (excludedCameras != null && excludedCameras.Contains(camera))
					continue;

				RenderCameraToTexture(camera, texture);
			}
		}
		#endregion

		#region Camera Pause/Resume
		// The culling mask each paused camera had, given back on Resume.
		private static Dictionary<Camera, int> _pausedCameraCullingMasks = new Dictionary<Camera, int>();

		/// <summary>
		/// A paused camera stays enabled but draws nothing until it is resumed; pausing it again
		/// changes nothing.
		/// </summary>
		public static void Pause(this Camera camera)
		{
			if (_pausedCameraCullingMasks.ContainsKey(camera))
				return;

			_pausedCameraCullingMasks.Add(camera, camera.cullingMask);
			camera.cullingMask = 0;
		}

		/// <summary>
		/// Gives a paused camera back the culling mask it had; a camera that is not paused is left
		/// as it is.
		/// </summary>
		public static void Resume(this Camera camera)
		{
			int cullingMask;
			if (!_pausedCameraCullingMasks.TryGetValue(camera, out cullingMask))
				return;

			_pausedCameraCullingMasks.Remove(camera);
			camera.cullingMask = cullingMask;
		}

		public static void PauseAllCameras(Camera[] excludedCameras = null)
		{
			var cameras = Camera.allCameras;
			foreach (var camera in cameras)
			{
				if (camera.isActiveAndEnabled == false)
					continue;

				if (excludedCameras != null && excludedCameras.Contains(camera))
					continue;

				camera.Pause();
			}
		}
		
		public static void ResumeAllCameras(Camera[] excludedCameras = null)
		{
			var cameras = Camera.allCameras;
			foreach (var camera in cameras)
			{
				// Disabled cameras are skipped here too, so a camera disabled while paused is not
				// resumed by this call.
				if (camera.isActiveAndEnabled == false)
					continue;

				if (excludedCameras != null && excludedCameras.Contains(camera))
					continue;

				camera.Resume();
			}
		}
		#endregion

		/// <summary>
		/// Corners are converted at z 0, which suits orthographic cameras. For example,
		/// orthographicSize 5 at 16:9 gives about 17.8 x 10.
		/// </summary>
		public static Vector2 GetViewportSize(this Camera camera) 
		{
			var viewportMin = camera.ViewportToWorldPoint(Vector2.zero);
			var viewportMax = camera.ViewportToWorldPoint(Vector2.one);
			return new Vector2(
				Mathf.Abs(viewportMax.x - viewportMin.x),
				Mathf.Abs(viewportMax.y - viewportMin.y));
		}

		public static bool IsOnScreen(this Camera camera, Vector3 worldPosition) 
		{
			var viewport = camera.WorldToViewportPoint(worldPosition);
			// Edges count as off-screen, and depth is not checked, so a point behind the camera
			// can pass.
			return (viewport.x > 0) && (viewport.x < 1) && (viewport.y > 0) && (viewport.y < 1);
		}
	}
}
